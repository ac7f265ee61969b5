using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

/// <summary>
/// Copy of one module's memory plus named signatures to resolve; ImageSize holds the module base
/// address, which is added to match offsets.
/// </summary>
public class ModuleImage
{
    private nint processHandler;
    private byte[] bytes;
    private ulong baseAddress;
    private readonly Dictionary<string, string> patterns;
    public nint processHandle { get => processHandler; set => processHandler = value; }
    public byte[] ImageBytes { get => bytes; set => bytes = value; }
    public ulong ImageSize { get => baseAddress; set => baseAddress = value; }
    public Dictionary<string, string> Symbols => patterns;

    public ModuleImage(nint handle)
    {
        processHandle = handle;
        patterns = [];
    }

    /// <summary>
    /// Reloads the image and drops signatures added for a previous module; returns the
    /// ReadProcessMemory result, which is nonzero on success.
    /// </summary>
    public int ProcessModule(ProcessModule module)
    {
        ImageSize = (ulong)GetModuleBaseAddress(module);
        ImageBytes = new byte[GetModuleMemorySize(module)];
        Symbols.Clear();
        return NativeMethods.ReadProcessMemory(processHandle, (nint)ImageSize, ImageBytes, (uint)GetModuleMemorySize(module), out _);
    }
    
    public void AddSymbol(string name, string pattern)
    {
        Symbols.Add(name, pattern);
    }

    public bool MatchesPatternAt(int curr, byte[] pattern)
    {
        if (curr + pattern.Length > ImageBytes.Length) return false;
        for (int i = 0; i < pattern.Length; i++)
        {
            // Zero is the wildcard ("?" parses to 0), so a literal 0x00 in a pattern matches any
            // byte.
            if (pattern[i] == 0) continue;
            if (pattern[i] != ImageBytes[curr + i]) return false;
        }
        return true;
    }

    /// <summary>
    /// Returns base plus offset of the first match, or 0 when nothing matches; time is in
    /// milliseconds.
    /// </summary>
    public ulong findPattern(string pattern, out long time)
    {
        if (ImageBytes != null)
        {
            var stopwatch = Stopwatch.StartNew();
            byte[] patternBytes = ParsePattern(pattern);
            for (int i = 0; i < ImageBytes.Length; i++)
            {
                if (patternBytes[0] != 0 && ImageBytes[i] != patternBytes[0]) continue;
                if (!MatchesPatternAt(i, patternBytes)) continue;
                // A zero base yields 0, the same value as no match.
                if (ImageSize == 0)
                {
                    time = stopwatch.ElapsedMilliseconds;
                    return 0;
                }
                else
                {
                    time = stopwatch.ElapsedMilliseconds;
                    return (ImageSize + (ulong)i);
                }
            }
            time = stopwatch.ElapsedMilliseconds;
        }
        else throw new Exception("Selected module is null");
        return 0;
    }

    /// <summary>
    /// One pass over the image for all signatures; each keeps its lowest match, and unmatched names
    /// map to 0.
    /// </summary>
    public Dictionary<string, ulong> ResolveSymbols(out long time)
    {
        if (ImageBytes != null)
        {
            var stopwatch = StartStopwatch();
            var parsedPatterns = new byte[Symbols.Count][];
            var addresses = new ulong[Symbols.Count];
            // Index q pairs each pattern with its Symbols entry; both loops use the same
            // dictionary order.
            for (int q = 0; q < Symbols.Count; q++)
                parsedPatterns[q] = ParsePattern(Symbols.ElementAt(q).Value);
            for (int i = 0; i < ImageBytes.Length; i++)
            {
                for (int q = 0; q < parsedPatterns.Length; q++)
                {
                    if (!MatchesPatternAt(i, parsedPatterns[q])) continue;

                    // The zero check keeps the first hit, as i only grows.
                    if (ImageSize != 0 && addresses[q] == 0)
                        addresses[q] = ImageSize + (ulong)i;
                }
            }
            var dictionary = new Dictionary<string, ulong>();
            for (int q = 0; q < parsedPatterns.Length; q++)
                dictionary[Symbols.ElementAt(q).Key] = addresses[q];
            time = GetElapsedMilliseconds(stopwatch);
            return dictionary;
        }
        else throw CreateError("Selected module is null");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] ParsePattern(string input)
    {
        int i = 0;
        string current;
        var bytes = new List<byte>();
        var state = new MixState(666108248u);
        char[] separators = new char[1];
        // These mixes feed the separator value; changing or reordering them changes how input
        // splits.
        state.UpdateState(10, 169288105u);
        state.UpdateState(5, 2761629144u);
        state.UpdateState(7, 1821572136u);
        separators[0] = (char)Module1.aa<int>(1850046214 ^ (int)state.UpdateState(4, 1594071239u));
        string[] tokens = SplitString(input, separators);
        state.UpdateState(6, 1374875589u);
        while (i < tokens.Length)
        {
            // Resetting per token gives every token the same radix.
            state = new MixState(546486576u);
            current = tokens[i];
            byte value;
            if (!IsEqualString(current, "?"))
            {
                state.UpdateState(0, 1104397231u);
                // Tokens invalid in that radix or above one byte throw.
                value = ParseByte(current, Module1.aa<int>(-1209679099 ^ (int)state.UpdateState(1, 0u)));
            }
            else
            {
                state.UpdateState(0, 1104397231u);
                value = 0;
            }
            state.UpdateState(10, 1429962945u);
            bytes.Add(value);
            i++;
        }
        state.UpdateState(0, 1841107161u);
        return [.. bytes];
    }

    internal static nint GetModuleBaseAddress(ProcessModule module)
    {
        return module.BaseAddress;
    }

    internal static int GetModuleMemorySize(ProcessModule module)
    {
        return module.ModuleMemorySize;
    }

    internal static Exception CreateError(string message)
    {
        return new Exception(message);
    }

    internal static Stopwatch StartStopwatch()
    {
        return Stopwatch.StartNew();
    }

    internal static long GetElapsedMilliseconds(Stopwatch stopwatch)
    {
        return stopwatch.ElapsedMilliseconds;
    }

    internal static string[] SplitString(string text, char[] separators)
    {
        return text.Split(separators);
    }

    internal static bool IsEqualString(string left, string right)
    {
        return left == right;
    }

    internal static byte ParseByte(string text, int fromBase)
    {
        return Convert.ToByte(text, fromBase);
    }
}
