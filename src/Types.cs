// The native types that Module.cs names: opaque structs of their 32-bit sizes where only pointers
// to them are passed around, and fields where the code reads them (the locale's pointer, tgaInfo).
namespace std
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _Lockit { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    internal struct _String_base { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _DebugHeapTag_t { }

    /// <summary>
    /// A string: an inline buffer of 16 bytes or a heap pointer at offset 4, the length at 20 and
    /// the capacity at 24.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    internal struct basic_string { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    internal struct _DebugHeap_basic_string { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    internal struct _DebugHeapString { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    internal struct allocator { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    internal struct _DebugHeapAllocator { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    internal struct _String_val { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    internal struct _DebugHeap_String_val { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    internal struct l { }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
    internal struct _Timevec { }

    /// <summary>
    /// Holds one pointer, to the locale implementation.
    /// </summary>
    internal unsafe struct locale
    {
        public void* _Ptr;
    }
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct _s__ThrowInfo { }

/// <summary>
/// The C runtime's FILE, only ever handled through pointers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
internal struct _iobuf { }

/// <summary>
/// An image as tgaLoad returns it: the status, the TGA type, pixel depth, width and height, and the
/// malloc'd pixels in RGB(A) order at offset 12.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 20)]
internal unsafe struct tgaInfo
{
    [System.Runtime.InteropServices.FieldOffset(0)] public int status;
    [System.Runtime.InteropServices.FieldOffset(4)] public byte type;
    [System.Runtime.InteropServices.FieldOffset(5)] public byte pixelDepth;
    [System.Runtime.InteropServices.FieldOffset(6)] public short width;
    [System.Runtime.InteropServices.FieldOffset(8)] public short height;
    [System.Runtime.InteropServices.FieldOffset(12)] public byte* imageData;
}
