/*
 * Reads a PDF's bytes once and reopens them with PdfPig on each query, so no document stays open
 * between calls. Signature fields' /V dictionaries are gathered in field order, and document
 * timestamps are left out of the signer list, so frf's count and GetPdfSigner's index agree.
 * GetPdfSigner verifies one signature and stores the outcome in a PdfSignatureData, which the
 * per-property accessors only read. ReleasePdfSigner frees that block together with its
 * certificate block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using GarsaRen;
using UglyToad.PdfPig;
using UglyToad.PdfPig.AcroForms;
using UglyToad.PdfPig.AcroForms.Fields;
using UglyToad.PdfPig.Tokens;
using UglyToad.PdfPig.Util;

/// <summary>
/// The signed PDF engine: the native document holds the file's bytes, a native PdfSigner holds
/// a PdfSignatureData.
/// </summary>
internal partial class Module1
{
	internal static unsafe CSignedPdfImplPtr* VerifyPdf(CUtilitiesImpl* self, string fileName)
	{
		return (CSignedPdfImplPtr*)Hold(File.ReadAllBytes(fileName), 8uL);
	}

	internal static unsafe void fqv(CSignedPdfImplPtr* self)
	{
		FreeHandle(self);
	}

	internal static unsafe int fri(CSignedPdfImplPtr* self)
	{
		using PdfDocument document = PdfDocument.Open(Held<byte[]>(self));
		return document.NumberOfPages;
	}

	internal static unsafe int frf(CSignedPdfImplPtr* self)
	{
		using PdfDocument document = PdfDocument.Open(Held<byte[]>(self));
		return SignatureDictionaries(document).Count(signature => !IsDocumentTimeStamp(signature));
	}

	internal static unsafe CPdfSignerImplPtr* GetPdfSigner(CSignedPdfImplPtr* self, int index)
	{
		byte[] file = Held<byte[]>(self);
		using PdfDocument document = PdfDocument.Open(file);
		List<DictionaryToken> signatures = SignatureDictionaries(document);
		// The index skips document timestamps: with fields [A, timestamp, B], index 1 gives B,
		// matching the count frf returns.
		DictionaryToken signature = signatures.FindAll(found => !IsDocumentTimeStamp(found))[index];
		// ByteRange is [start1, length1, start2, length2], so [0, 100, 200, 50] joins bytes 0–99
		// and 200–249 and leaves out the /Contents hole.
		int[] range = ((ArrayToken)signature.Data["ByteRange"]).Data.Select(token => ((NumericToken)token).Int).ToArray();
		byte[] covered = [.. file.AsSpan(range[0], range[1]), .. file.AsSpan(range[2], range[3])];
		var cms = new SignedCms(new ContentInfo(covered), detached: true);
		SignerInfo signer = null;
		int error = 0;
		// Failures are stored as their HResult, not thrown, and if decoding fails, signer stays
		// null. Only the first SignerInfo is used, and verifySignatureOnly leaves the certificates
		// unvalidated.
		try
		{
			cms.Decode(((HexToken)signature.Data["Contents"]).Bytes);
			signer = cms.SignerInfos[0];
			cms.CheckSignature(verifySignatureOnly: true);
		}
		catch (Exception exception)
		{
			error = exception.HResult;
		}

		DateTimeOffset? modified = null;
		if (signature.Data.TryGetValue("M", out IToken m) && m is StringToken text && DateFormatHelper.TryParseDateTimeOffset(text.Data, out DateTimeOffset parsed))
		{
			modified = parsed;
		}

		// Whole-document coverage means the second span ends at the file's last byte: a 250-byte
		// file with [0, 100, 200, 50] qualifies. HasDocumentTimeStamp is true if any field is a
		// document timestamp, wherever that field lies.
		var data = new PdfSignatureData(signer, error, range[2] + range[3] == file.Length, Name(signature, "SubFilter"), modified, document.Structure.Catalog.CatalogDictionary.Data.ContainsKey("DSS"), signatures.Exists(IsDocumentTimeStamp), (nint)Hold(signer?.Certificate, CertificateSize));
		return (CPdfSignerImplPtr*)Hold(data, 8uL);
	}

	internal static unsafe void ReleasePdfSigner(CPdfSignerImplPtr* self)
	{
		// The certificate block goes first, because its address is read from the data that self
		// holds.
		Release((void*)Held<PdfSignatureData>(self).Certificate, CertificateSize);
		Release(self, 8uL);
	}

	internal static unsafe int fpc(CPdfSignerImplPtr* self)
	{
		return (int)(Held<PdfSignatureData>(self).CoversWholeDocument ? PdfSignatureInfoStatus.CoversWholeDocument : PdfSignatureInfoStatus.ModifiedAfterSigning);
	}

	internal static unsafe int fpd(CPdfSignerImplPtr* self)
	{
		PdfSignatureData data = Held<PdfSignatureData>(self);
		// The levels climb in order. A SubFilter other than ETSI.CAdES.detached gives None. No
		// signature timestamp gives B. A timestamp but no DSS gives T. With DSS, any document
		// timestamp lifts LT to LTA.
		if (data.SubFilter != "ETSI.CAdES.detached")
		{
			return (int)PadesProfile.None;
		}

		if (fos(self) == 0)
		{
			return (int)PadesProfile.BaselineB;
		}

		if (!data.HasDss)
		{
			return (int)PadesProfile.BaselineT;
		}

		return (int)(data.HasDocumentTimeStamp ? PadesProfile.BaselineLTA : PadesProfile.BaselineLT);
	}

	internal static unsafe int fpe(CPdfSignerImplPtr* self)
	{
		return Held<PdfSignatureData>(self).HasDocumentTimeStamp ? 1 : 0;
	}

	internal static unsafe double fok(CPdfSignerImplPtr* self)
	{
		// Times are OLE Automation dates taken from the CMS signing-time attribute, or else from
		// /M; 0 means neither exists.
		return PdfSigningTime(Held<PdfSignatureData>(self))?.UtcDateTime.ToOADate() ?? 0;
	}

	internal static unsafe double fol(CPdfSignerImplPtr* self)
	{
		return PdfSigningTime(Held<PdfSignatureData>(self))?.LocalDateTime.ToOADate() ?? 0;
	}

	internal static unsafe int fom(CPdfSignerImplPtr* self)
	{
		// A null signer, or a digest OID outside these four, gives Unknown.
		return (int)(Held<PdfSignatureData>(self).Signer?.DigestAlgorithm.Value switch
		{
			"1.3.14.3.2.26" => HashAlgorithm.Sha1,
			"2.16.840.1.101.3.4.2.1" => HashAlgorithm.Sha256,
			"2.16.840.1.101.3.4.2.2" => HashAlgorithm.Sha384,
			"2.16.840.1.101.3.4.2.3" => HashAlgorithm.Sha512,
			_ => HashAlgorithm.Unknown,
		});
	}

	internal static unsafe PeltaDex.X509Certificate* fop(CPdfSignerImplPtr* self)
	{
		return (PeltaDex.X509Certificate*)Held<PdfSignatureData>(self).Certificate;
	}

	internal static unsafe int fos(CPdfSignerImplPtr* self)
	{
		return TimeStamps(Held<PdfSignatureData>(self).Signer).Count;
	}

	internal static unsafe CTimeStampImpl* GetSignatureTimeStamp(CPdfSignerImplPtr* self, int index)
	{
		// The token list is rebuilt on each call, and the returned block holds its own handle to
		// the token.
		return (CTimeStampImpl*)Hold(TimeStamps(Held<PdfSignatureData>(self).Signer)[index], 8uL);
	}

	internal static unsafe int fou(CPdfSignerImplPtr* self)
	{
		return (int)(fow(self) == 0 ? SignatureStatus.Valid : SignatureStatus.Invalid);
	}

	internal static unsafe int fow(CPdfSignerImplPtr* self)
	{
		return Held<PdfSignatureData>(self).Error;
	}

	/// <summary>
	/// The signature dictionaries (/V) of the document's signature fields, in field order.
	/// </summary>
	private static List<DictionaryToken> SignatureDictionaries(PdfDocument document)
	{
		var signatures = new List<DictionaryToken>();
		if (document.TryGetForm(out AcroForm form))
		{
			foreach (AcroFieldBase field in form.GetFields())
			{
				// Signature fields without a dictionary /V, such as unsigned ones, are skipped.
				if (field.FieldType == AcroFieldType.Signature && field.Dictionary.TryGetOptionalTokenDirect(NameToken.V, document.Structure.TokenScanner, out DictionaryToken signature))
				{
					signatures.Add(signature);
				}
			}
		}

		return signatures;
	}

	private static bool IsDocumentTimeStamp(DictionaryToken signature)
	{
		return Name(signature, "Type") == "DocTimeStamp" || Name(signature, "SubFilter") == "ETSI.RFC3161";
	}

	private static string Name(DictionaryToken dictionary, string key)
	{
		return dictionary.Data.TryGetValue(key, out IToken token) && token is NameToken name ? name.Data : null;
	}

	private static DateTimeOffset? PdfSigningTime(PdfSignatureData data)
	{
		return (data.Signer == null ? null : SigningTime(data.Signer)) ?? data.M;
	}
}
