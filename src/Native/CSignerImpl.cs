/// <summary>
/// Target of an 8-byte block that holds a handle to one SignerInfo.
/// </summary>
public struct CSignerImpl { }
