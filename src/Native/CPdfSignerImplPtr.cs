/// <summary>
/// Target of an 8-byte block that holds a handle to a PdfSignatureData.
/// </summary>
public struct CPdfSignerImplPtr { }
