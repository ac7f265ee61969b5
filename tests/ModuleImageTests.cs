using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class ModuleImageTests
{
    [Fact]
    public void MatchesPatternAtTreatsZeroAsWildcardAndStopsAtTheEnd()
    {
        var image = new ModuleImage(0) { ImageBytes = [0x10, 0x20, 0x30, 0x40] };

        Assert.True(image.MatchesPatternAt(1, [0x20, 0, 0x40]));
        Assert.False(image.MatchesPatternAt(1, [0x20, 0x31]));
        Assert.False(image.MatchesPatternAt(2, [0x30, 0x40, 0]));
    }

    [Fact]
    public void SignatureSearchesThrowWhenNoModuleIsLoaded()
    {
        var image = new ModuleImage(0);

        Assert.Equal("Selected module is null", Assert.Throws<Exception>(() => image.findPattern("?", out _)).Message);
        Assert.Equal("Selected module is null", Assert.Throws<Exception>(() => image.ResolveSymbols(out _)).Message);
    }

    [Fact]
    public void ProcessModuleCopiesAModuleOfARunningProcess()
    {
        using var child = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false });
        try
        {
            ProcessModule module = child.Modules.Cast<ProcessModule>().First(m => m.ModuleName == "sleep");
            var image = new ModuleImage(MainForm.OpenProcess(0, 0, (uint)child.Id));
            image.AddSymbol("old", "?");

            Assert.NotEqual(0, image.ProcessModule(module));
            Assert.Equal((ulong)(long)module.BaseAddress, image.ImageSize);
            Assert.Equal(module.ModuleMemorySize, image.ImageBytes.Length);
            // The module's first page is its file's first page, mapped as it is.
            Assert.Equal(File.ReadAllBytes(module.FileName).Take(4096), image.ImageBytes.Take(4096));
            Assert.Empty(image.Symbols);
            // A leading wildcard matches at the first byte, which is not a zero byte here.
            Assert.Equal(image.ImageSize, image.findPattern("?", out _));
        }
        finally
        {
            child.Kill();
        }
    }
}
