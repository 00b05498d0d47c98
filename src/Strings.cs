unsafe partial class Module
{
    /// <summary>
    /// The count that means "to the end of the string", for assign.
    /// </summary>
    public const uint npos = uint.MaxValue;

    /// <summary>
    /// Sets the length at offset 20 and writes the terminating 0 after the last byte.
    /// </summary>
    public static unsafe void _Eos(std.basic_string* _This, uint _Newsize)
    {
        sbyte _Nul = 0;
        (*(int*)((byte*)_This + 20)) = (int)_Newsize;
        assign(_Myptr(_This) + _Newsize, &_Nul);
    }

    /// <summary>
    /// The same, for the other pointer type.
    /// </summary>
    public static unsafe void _Eos(std._DebugHeap_basic_string* _This, uint _Newsize)
    {
        sbyte _Nul = 0;
        (*(int*)((byte*)_This + 20)) = (int)_Newsize;
        assign(_Myptr(_This) + _Newsize, &_Nul);
    }

    /// <summary>
    /// Moves the string onto a new heap block with room for _Newsize bytes and the terminator,
    /// keeping the first _Oldlen bytes. The old block is released through _Tidy.
    /// </summary>
    public static unsafe void _Copy(std.basic_string* _This, uint _Newsize, uint _Oldlen)
    {
        uint _Newres = _Newsize | 15u;
        sbyte* _Ptr = allocate((std.allocator*)_This, _Newres + 1u);
        if (0u < _Oldlen)
        {
            copy(_Ptr, _Myptr(_This), _Oldlen);
        }
        _Tidy(_This, true, 0);
        (*(sbyte**)((byte*)_This + 4)) = _Ptr;
        (*(int*)((byte*)_This + 24)) = (int)_Newres;
        _Eos(_This, _Oldlen);
    }

    /// <summary>
    /// Same as the other _Copy, allocating through malloc, as this type's deallocate releases
    /// through free, and releasing through _Tidy.
    /// </summary>
    public static unsafe void _Copy(std._DebugHeap_basic_string* _This, uint _Newsize, uint _Oldlen)
    {
        uint _Newres = _Newsize | 15u;
        sbyte* _Ptr = (sbyte*)malloc(_Newres + 1u);
        if (0u < _Oldlen)
        {
            copy(_Ptr, _Myptr(_This), _Oldlen);
        }
        _Tidy(_This, true, 0);
        (*(sbyte**)((byte*)_This + 4)) = _Ptr;
        (*(int*)((byte*)_This + 24)) = (int)_Newres;
        _Eos(_This, _Oldlen);
    }

    /// <summary>
    /// Copies _Right into the target: its allocator, then an empty inline string, then all of
    /// _Right.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std._DebugHeap_basic_string* _DebugHeap_basic_string(std._DebugHeap_basic_string* _This, std._DebugHeap_basic_string* _Right)
    {
        _DebugHeap_String_val((std._DebugHeap_String_val*)_This, (std._DebugHeapAllocator*)_Right);
        _Tidy(_This, false, 0);
        assign(_This, _Right, 0, npos);
        return (_This);
    }

    /// <summary>
    /// Adds one reference to the locale implementation. Its count is the pointer-size word after
    /// its vtable pointer, and at its maximum it stays.
    /// </summary>
    public static unsafe void _Incref(void* _Ptr)
    {
        nuint* _Refs = (nuint*)((byte*)_Ptr + sizeof(void*));
        if (*_Refs < nuint.MaxValue)
        {
            ++(*_Refs);
        }
    }
}
