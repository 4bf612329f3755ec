using System;
using System.Security.Cryptography.Pkcs;

namespace GarsaRen;

/// <summary>
/// What the engine read from one PDF signature; the native PdfSigner object holds it.
/// Signer is null when /Contents does not decode; Certificate is the native certificate
/// (184 bytes) that the signer owns.
/// </summary>
internal sealed record PdfSignatureData(SignerInfo Signer, int Error, bool CoversWholeDocument, string SubFilter, DateTimeOffset? M, bool HasDss, bool HasDocumentTimeStamp, nint Certificate);
