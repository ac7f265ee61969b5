using System.Runtime.InteropServices;

/// <summary>
/// The kernel32 import that ModuleImage reads a module through.
/// </summary>
internal static class NativeMethods
{
    [DllImport("kernel32.dll", EntryPoint = "ReadProcessMemory")]
    internal static extern int ReadProcessMemory(nint hProcess, nint lpBaseAddress, byte[] lpBuffer, uint nSize, out nint lpNumberOfBytesRead);
}
