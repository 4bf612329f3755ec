/// <summary>
/// Field-less struct; its blocks hold a GCHandle in their first 8 bytes.
/// </summary>
public struct CCertificateImpl { }
