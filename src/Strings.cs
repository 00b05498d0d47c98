unsafe partial class Module
{
    /// <summary>
    /// The count that means "to the end of the string", for ds and dx.
    /// </summary>
    public const uint bi = uint.MaxValue;
    public const uint cg = uint.MaxValue;

    /// <summary>
    /// Sets the length at offset 20 and writes the terminating 0 after the last byte.
    /// </summary>
    public static unsafe void ec(std.m* __targetEBP, uint _Newsize)
    {
        sbyte _Nul = 0;
        (*(int*)((byte*)__targetEBP + 20)) = (int)_Newsize;
        dd(((sbyte*)((byte*)ey(__targetEBP) + (int)_Newsize)), &_Nul);
    }

    /// <summary>
    /// Same as ec, for the other pointer type.
    /// </summary>
    public static unsafe void eh(std.ab* __targetEBP, uint _Newsize)
    {
        sbyte _Nul = 0;
        (*(int*)((byte*)__targetEBP + 20)) = (int)_Newsize;
        dd(((sbyte*)((byte*)ez(__targetEBP) + (int)_Newsize)), &_Nul);
    }

    /// <summary>
    /// Moves the string onto a new heap block with room for _Newsize bytes and the terminator,
    /// keeping the first _Oldlen bytes. The old block is released through dt.
    /// </summary>
    public static unsafe void el(std.m* __targetEBP, uint _Newsize, uint _Oldlen)
    {
        uint _Newres = _Newsize | 15u;
        sbyte* _Ptr = eo((std.u*)__targetEBP, _Newres + 1u);
        if (0u < _Oldlen)
        {
            de(_Ptr, ey(__targetEBP), _Oldlen);
        }
        dt(__targetEBP, true, 0);
        (*(sbyte**)((byte*)__targetEBP + 4)) = _Ptr;
        (*(int*)((byte*)__targetEBP + 24)) = (int)_Newres;
        ec(__targetEBP, _Oldlen);
    }

    /// <summary>
    /// Same as el, allocating through malloc, as ej releases through free, and releasing through
    /// dy.
    /// </summary>
    public static unsafe void en(std.ab* __targetEBP, uint _Newsize, uint _Oldlen)
    {
        uint _Newres = _Newsize | 15u;
        sbyte* _Ptr = (sbyte*)malloc(_Newres + 1u);
        if (0u < _Oldlen)
        {
            de(_Ptr, ez(__targetEBP), _Oldlen);
        }
        dy(__targetEBP, true, 0);
        (*(sbyte**)((byte*)__targetEBP + 4)) = _Ptr;
        (*(int*)((byte*)__targetEBP + 24)) = (int)_Newres;
        eh(__targetEBP, _Oldlen);
    }

    /// <summary>
    /// Copies _Right into the target: its allocator, then an empty inline string, then all of
    /// _Right.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe std.ab* dp(std.ab* __targetEBP, std.ab* _Right)
    {
        ea((std.ai*)__targetEBP, (std.aa*)_Right);
        dy(__targetEBP, false, 0);
        dx(__targetEBP, _Right, 0, cg);
        return (__targetEBP);
    }

    /// <summary>
    /// Adds one reference to the locale implementation. Its count is the pointer-size word after
    /// its vtable pointer, and at its maximum it stays.
    /// </summary>
    public static unsafe void dk(void* _Ptr)
    {
        nuint* _Refs = (nuint*)((byte*)_Ptr + sizeof(void*));
        if (*_Refs < nuint.MaxValue)
        {
            ++(*_Refs);
        }
    }
}
