// Stand-in for the MSVC C++ runtime's string error raisers, which Linux has no library for: _Xran
// raises out_of_range ("invalid string position") and _Xlen raises length_error ("string too
// long"). Their callers rely on them not returning, so each throws the matching .NET exception.
unsafe partial class Module
{
    public static unsafe void _Xran(std._String_base* _This)
    {
        throw new System.ArgumentOutOfRangeException(null, "invalid string position");
    }

    public static unsafe void _Xlen(std._String_base* _This)
    {
        throw new System.ArgumentException("string too long");
    }
}
