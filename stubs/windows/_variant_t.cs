// Stand-in for a Windows API or COM support type.
public struct _variant_t { }
