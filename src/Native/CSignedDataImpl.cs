/// <summary>
/// Target of an 8-byte block that holds a handle to a decoded SignedCms.
/// </summary>
public struct CSignedDataImpl { }
