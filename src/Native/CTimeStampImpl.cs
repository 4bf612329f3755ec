/// <summary>
/// Target of an 8-byte block that holds a handle to an Rfc3161TimestampToken.
/// </summary>
public struct CTimeStampImpl { }
