/// <summary>
/// Target of the 8-byte block that fhx allocates once and GarsaRen_UnInitialize releases.
/// </summary>
public struct CTsaOptions { }
