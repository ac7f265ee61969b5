using System;
using System.Diagnostics;
using System.Linq;

/// <summary>
/// Copies one module of a running process through ModuleImage and says whether some bytes stand at
/// an offset in it. Arguments: pid, module name, offset, then the bytes in decimal (0 matches any
/// byte).
/// </summary>
internal static class Example
{
    // PROCESS_VM_READ, the right that ModuleImage's read needs.
    private const uint ProcessVmRead = 0x0010;

    private static int Main(string[] args)
    {
        Process process;
        try
        {
            process = Process.GetProcessById(int.Parse(args[0]));
        }
        catch (ArgumentException)
        {
            Console.WriteLine($"No process {args[0]} is running.");
            return 1;
        }
        ProcessModule module = process.Modules.Cast<ProcessModule>().FirstOrDefault(m => m.ModuleName == args[1]);
        if (module == null)
        {
            Console.WriteLine($"Process {args[0]} has no module {args[1]}.");
            return 1;
        }
        var image = new ModuleImage(MainForm.OpenProcess(ProcessVmRead, 0, (uint)process.Id));
        bool whole = image.ProcessModule(module) != 0;
        Console.WriteLine($"base 0x{image.ImageSize:x}, size {image.ImageBytes.Length}{(whole ? "" : ", not read whole")}");
        Console.WriteLine(image.MatchesPatternAt(int.Parse(args[2]), args.Skip(3).Select(byte.Parse).ToArray()));
        return 0;
    }
}
