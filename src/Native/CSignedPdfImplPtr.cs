/// <summary>
/// Target of an 8-byte block that holds a handle to the PDF file bytes.
/// </summary>
public struct CSignedPdfImplPtr { }
