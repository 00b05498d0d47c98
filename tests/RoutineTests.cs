using System;
using System.Runtime.InteropServices;
using Xunit;

/// <summary>
/// The string routines on strings laid out here in memory, the locale copy and the maths.
/// </summary>
public unsafe class RoutineTests
{
    /// <summary>
    /// A 28-byte string: up to 15 bytes inline at offset 4, more on a malloc'd block whose pointer
    /// is at offset 4; the length at 20 and the capacity at 24.
    /// </summary>
    static byte* Str(string text)
    {
        // Zeroed, so the four leading bytes that Str never writes start as 0.
        byte* s = (byte*)NativeMemory.AllocZeroed(28);
        byte* data = s + 4;
        // The inline room is offsets 4 to 19: 15 characters plus the terminating 0, with the
        // length following at 20.
        if (text.Length > 15)
        {
            // A longer text gets its own block through the module's malloc, and the string keeps
            // only its pointer.
            data = (byte*)Module.malloc((uint)text.Length + 1);
            *(byte**)(s + 4) = data;
        }
        for (int i = 0; i < text.Length; i++)
        {
            data[i] = (byte)text[i];
        }
        data[text.Length] = 0;
        *(int*)(s + 20) = text.Length;
        *(int*)(s + 24) = Math.Max(15, text.Length);
        return s;
    }

    /// <summary>
    /// The string's bytes up to its length, which must be followed by the terminating 0.
    /// </summary>
    static string Text(byte* s)
    {
        // Both string kinds share this layout, so one c_str reads either.
        sbyte* data = Module.c_str((std._DebugHeap_basic_string*)s);
        int length = *(int*)(s + 20);
        Assert.Equal(0, data[length]);
        return new string(data, 0, length);
    }

    [Fact]
    public void EraseRemovesTheRangeAndMovesTheTail()
    {
        byte* str = Str("0123456789");
        // Erasing 3 from offset 2 removes "234" and shifts "56789" down.
        Module.erase((std.basic_string*)str, 2, 3);
        Assert.Equal("0156789", Text(str));

        byte* debugStr = Str("0123456789");
        Module.erase((std._DebugHeap_basic_string*)debugStr, 2, 3);
        Assert.Equal("0156789", Text(debugStr));

        // A count past the end stops at the end.
        Module.erase((std._DebugHeap_basic_string*)debugStr, 4, Module.npos);
        Assert.Equal("0156", Text(debugStr));
    }

    [Fact]
    public void AssignRangeFromAnotherStringAndFromItself()
    {
        byte* str = Str("abc");
        byte* from = Str("0123456789");
        Module.assign((std.basic_string*)str, (std.basic_string*)from, 3, Module.npos);
        Assert.Equal("3456789", Text(str));
        // Source and target are the same buffer, so the copy must allow them to overlap.
        Module.assign((std.basic_string*)from, (std.basic_string*)from, 2, 3);
        Assert.Equal("234", Text(from));

        byte* debugStr = Str("abc");
        from = Str("0123456789");
        // A count of 100 runs past the end and is cut just as npos is.
        Module.assign((std._DebugHeap_basic_string*)debugStr, (std._DebugHeap_basic_string*)from, 3, 100);
        Assert.Equal("3456789", Text(debugStr));
        Module.assign((std._DebugHeap_basic_string*)from, (std._DebugHeap_basic_string*)from, 2, 3);
        Assert.Equal("234", Text(from));
    }

    [Fact]
    public void GrowingMovesOntoTheHeapAndTrimmingBringsItBack()
    {
        byte* str = Str("0123456789");
        Assert.True(Module._Grow((std.basic_string*)str, 40, false));
        Assert.True(*(int*)(str + 24) >= 40);
        Assert.Equal("0123456789", Text(str));
        // With the flag set, the text is cut to its first four characters. Since 4 fits inline,
        // the capacity falls back to 15.
        Module._Grow((std.basic_string*)str, 4, true);
        Assert.Equal(15, *(int*)(str + 24));
        Assert.Equal("0123", Text(str));

        byte* debugStr = Str("0123456789");
        Assert.True(Module._Grow((std._DebugHeap_basic_string*)debugStr, 40, false));
        Assert.True(*(int*)(debugStr + 24) >= 40);
        Assert.Equal("0123456789", Text(debugStr));
        Module._Grow((std._DebugHeap_basic_string*)debugStr, 4, true);
        Assert.Equal(15, *(int*)(debugStr + 24));
        Assert.Equal("0123", Text(debugStr));
    }

    [Fact]
    public void OffsetPastTheEndAndSizeOverTheLimitRaise()
    {
        byte* str = Str("0123456789");
        byte* debugStr = Str("0123456789");
        Assert.Throws<ArgumentOutOfRangeException>(() => Module.assign((std.basic_string*)str, (std.basic_string*)str, 11, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => Module.erase((std._DebugHeap_basic_string*)debugStr, 11, 1));
        // Assert.Throws wants the exact type, so these must not throw the
        // ArgumentOutOfRangeException subclass.
        Assert.Throws<ArgumentException>(() => Module._Grow((std.basic_string*)str, uint.MaxValue, false));
        Assert.Throws<ArgumentException>(() => Module._Grow((std._DebugHeap_basic_string*)debugStr, uint.MaxValue, false));
        // Calls that throw leave the string as it was.
        Assert.Equal("0123456789", Text(str));
    }

    [Fact]
    public void CopyTakesAHeapStringOntoItsOwnBlock()
    {
        byte* from = Str("a string longer than fifteen bytes");
        byte* copy = (byte*)NativeMemory.AllocZeroed(28);
        Module._DebugHeapString((std._DebugHeapString*)copy, (std._DebugHeapString*)from);
        Assert.Equal("a string longer than fifteen bytes", Text(copy));
        // The copy gets its own heap block, not the source's pointer.
        Assert.True(*(byte**)(copy + 4) != *(byte**)(from + 4));
    }

    [Fact]
    public void LocaleCopyAddsAReferenceUpToTheMaximum()
    {
        nuint* implementation = stackalloc nuint[2] { 0, 3 };
        void** from = stackalloc void*[1] { implementation };
        void** copy = stackalloc void*[1] { null };
        Module.locale((std.locale*)copy, (std.locale*)from);
        // The copy shares the same implementation and adds one to its count, taking it from 3 to
        // 4.
        Assert.True(copy[0] == implementation);
        Assert.Equal((nuint)4, implementation[1]);

        // A count at the maximum stays there rather than wrapping to 0.
        implementation[1] = nuint.MaxValue;
        Module.locale((std.locale*)copy, (std.locale*)from);
        Assert.Equal(nuint.MaxValue, implementation[1]);
    }

    [Fact]
    public void NormalizeScalesToAUnitVector()
    {
        // The length is 5, so each part is divided by 5.
        float* v = stackalloc float[3] { 3, 0, -4 };
        Module.normalize(v);
        Assert.Equal(0.6f, v[0], 5);
        Assert.Equal(0f, v[1], 5);
        Assert.Equal(-0.8f, v[2], 5);
    }

    [Fact]
    public void GaussianDeviatesHaveMeanZeroAndVarianceOne()
    {
        // A fixed seed makes the run repeatable.
        Module.srand(7);
        double sum = 0, squares = 0;
        const int pairs = 20000;
        float y1, y2;
        for (int i = 0; i < pairs; i++)
        {
            Module.Gaussian(&y1, &y2);
            sum += y1 + y2;
            squares += y1 * y1 + y2 * y2;
        }
        double mean = sum / (2 * pairs);
        // With 40000 deviates the mean's standard error is 0.005, so ±0.03 spans six of them. The
        // variance's standard error is about 0.007, so ±0.05 spans about seven.
        Assert.InRange(mean, -0.03, 0.03);
        Assert.InRange(squares / (2 * pairs) - mean * mean, 0.95, 1.05);
    }
}
