using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Xunit;

public class ProcessMemoryTests : IDisposable
{
    private readonly IntPtr block = Marshal.AllocHGlobal(8);
    private readonly MainForm.ProcessMemory memory = new();

    public ProcessMemoryTests()
    {
        Marshal.Copy(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 0, block, 8);
        memory.SetHandle(MainForm.OpenProcess(0, 0, (uint)Process.GetCurrentProcess().Id));
    }

    public void Dispose() => Marshal.FreeHGlobal(block);

    [Fact]
    public void ReadMemoryClearsTheErrorOnlyOnAFullRead()
    {
        memory.hasError = true;
        Assert.Equal(new byte[] { 3, 4, 5 }, memory.ReadMemory(block + 2, 3));
        Assert.False(memory.hasError);

        Assert.Equal(new byte[4], memory.ReadMemory((IntPtr)8, 4));
        Assert.True(memory.hasError);
    }

    [Fact]
    public void WriteMemoryPutsBytesIntoTheProcess()
    {
        Assert.False(memory.WriteMemory(block + 1, 2, [9, 9]));

        var now = new byte[8];
        Marshal.Copy(block, now, 0, 8);
        Assert.Equal(new byte[] { 1, 9, 9, 4, 5, 6, 7, 8 }, now);
    }
}
