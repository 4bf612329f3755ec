/*
 * Reads a CMS file into a SignedCms and hands out native 8-byte blocks, each holding a GCHandle of
 * one managed object: the SignedCms, one of its SignerInfos, or a timestamp token. Accessors
 * unwrap a block with Held and read the value. Signing times become local OLE Automation dates,
 * with 0 when a signer has no signing-time attribute. TimeStamps is shared with the PDF engine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;

/// <summary>
/// The CMS engine: a native SignedData holds its SignedCms, a native Signer its SignerInfo and a
/// native TimeStamp its Rfc3161TimestampToken.
/// </summary>
internal partial class Module1
{
	private const string SignatureTimeStampOid = "1.2.840.113549.1.9.16.2.14";

	internal static unsafe CSignedDataImpl* VerifySignedData(CUtilitiesImpl* self, string fileName)
	{
		var cms = new SignedCms();
		// Decode only parses; no signature is checked here.
		cms.Decode(File.ReadAllBytes(fileName));
		return (CSignedDataImpl*)Hold(cms, 8uL);
	}

	internal static unsafe int GetSignerCount(CSignedDataImpl* self)
	{
		return Held<SignedCms>(self).SignerInfos.Count;
	}

	internal static unsafe CSignerImpl* GetSigner(CSignedDataImpl* self, int index)
	{
		return (CSignerImpl*)Hold(Held<SignedCms>(self).SignerInfos[index], 8uL);
	}

	internal static unsafe double frk(CSignerImpl* self)
	{
		return SigningTime(Held<SignerInfo>(self))?.LocalDateTime.ToOADate() ?? 0;
	}

	internal static unsafe double frr(CTimeStampImpl* self)
	{
		return Held<Rfc3161TimestampToken>(self).TokenInfo.Timestamp.LocalDateTime.ToOADate();
	}

	private static DateTimeOffset? SigningTime(SignerInfo signer)
	{
		foreach (CryptographicAttributeObject attribute in signer.SignedAttributes)
		{
			foreach (AsnEncodedData value in attribute.Values)
			{
				if (value is Pkcs9SigningTime time)
				{
					return new DateTimeOffset(time.SigningTime);
				}
			}
		}

		return null;
	}

	/// <summary>
	/// The signer's signature timestamp tokens; a value that is no RFC 3161 token is passed over.
	/// </summary>
	private static List<Rfc3161TimestampToken> TimeStamps(SignerInfo signer)
	{
		var tokens = new List<Rfc3161TimestampToken>();
		// A null signer, as when a PDF's /Contents failed to decode, gives an empty list.
		foreach (CryptographicAttributeObject attribute in signer?.UnsignedAttributes ?? new CryptographicAttributeObjectCollection())
		{
			if (attribute.Oid.Value == SignatureTimeStampOid)
			{
				foreach (AsnEncodedData value in attribute.Values)
				{
					if (Rfc3161TimestampToken.TryDecode(value.RawData, out Rfc3161TimestampToken token, out _))
					{
						tokens.Add(token);
					}
				}
			}
		}

		return tokens;
	}
}
