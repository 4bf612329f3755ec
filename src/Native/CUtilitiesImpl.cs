/// <summary>
/// Target of the zeroed 8-byte block that each Utilities allocates in its constructor.
/// </summary>
public struct CUtilitiesImpl { }
