/*
 * Builds the signed inputs that the tests save to temporary files and pass to the verifier. Pdf
 * writes the objects as text and computes the cross-reference offsets. It then patches each
 * signature's /ByteRange in place and, unless the signature is a document timestamp, fills its
 * reserved /Contents with the hex of a detached CMS from Sign. Sign and TimeStampToken both sign
 * with the one shared Certificate, so the tests can compare thumbprints against it.
 */
using System;
using System.Collections.Generic;
using System.Formats.Asn1;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace GarsaRen.Tests;

/// <summary>
/// Writes the signed files that the tests read: a self-signed certificate, a two-page PDF whose
/// signatures have a reserved /Contents and a patched /ByteRange, and a detached CMS file.
/// </summary>
public static class SignedFiles
{
	/// <summary>
	/// Created once, on first use of the class, and shared by every signature and timestamp token.
	/// </summary>
	public static readonly X509Certificate2 Certificate = MakeCertificate();

	/// <summary>
	/// Signs the PDFs and the timestamp tokens, so it has the critical timeStamping usage.
	/// </summary>
	private static X509Certificate2 MakeCertificate()
	{
		var request = new CertificateRequest("CN=GarsaRen Test", ECDsa.Create(ECCurve.NamedCurves.nistP256), HashAlgorithmName.SHA256);
		request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension([new Oid("1.3.6.1.5.5.7.3.8")], true));
		// The validity period runs from 2000 to 2099, so the fixed test times of 2023 and 2024
		// fall inside it.
		return request.CreateSelfSigned(new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero), new DateTimeOffset(2099, 1, 1, 0, 0, 0, TimeSpan.Zero));
	}

	public static byte[] Pdf(bool dss, params Signature[] signatures)
	{
		// Objects 1 to 4 are the catalog, page tree and two pages. Each signature then adds a
		// field and its value, so signature i's field is object 5 + 2i, as listed in /Fields; dss
		// adds an empty /DSS dictionary.
		var objects = new List<string>
		{
			$"<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [{string.Join(" ", signatures.Select((_, i) => $"{5 + 2 * i} 0 R"))}] /SigFlags 3 >>{(dss ? " /DSS << >>" : "")} >>",
			"<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >>",
			"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] >>",
			"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] >>",
		};
		foreach (Signature signature in signatures)
		{
			// objects.Count is still the count before this Add, so with four objects the field
			// becomes object 5, titled S4, with its value in object 6.
			objects.Add($"<< /FT /Sig /T (S{objects.Count}) /V {objects.Count + 2} 0 R >>");
			string m = signature.M == null ? "" : $" /M ({signature.M})";
			// Each ByteRange placeholder is ten characters wide, like the {,10} fields written
			// later, so patching never shifts an offset; the 4096 zeros reserve 2048 bytes for the
			// CMS.
			objects.Add($"<< /Type /{(signature.DocumentTimeStamp ? "DocTimeStamp" : "Sig")} /SubFilter /{signature.SubFilter}{m} /ByteRange [0 ********** ********** **********] /Contents <{new string('0', 4096)}> >>");
		}

		var text = new StringBuilder("%PDF-1.7\n");
		var offsets = new List<int>();
		foreach (string body in objects)
		{
			// Read before appending, so this is the offset of "N 0 obj"; offsets.Count after the
			// Add is the 1-based object number.
			offsets.Add(text.Length);
			text.Append($"{offsets.Count} 0 obj\n{body}\nendobj\n");
		}

		int xref = text.Length;
		// Entry 0 is the free list head, so the table and /Size count one more than the objects.
		text.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
		// A ten-digit offset, a five-digit generation and the trailing space and newline give
		// fixed 20-byte entries.
		offsets.ForEach(offset => text.Append($"{offset:D10} 00000 n \n"));
		text.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
		string pdf = text.ToString();
		// Latin-1 maps each char to one byte, so the character offsets above are also byte
		// offsets.
		byte[] bytes = Encoding.Latin1.GetBytes(pdf);
		// Each search starts after the previous /Contents, so signatures are patched in document
		// order.
		int from = 0;
		foreach (Signature signature in signatures)
		{
			int range = pdf.IndexOf("/ByteRange [", from);
			int start = pdf.IndexOf('<', range);
			// from is just past '>', so the bracketed hex is the gap between the two byte ranges.
			// For example, start 500 gives from 4598 and [0 500 4598 length-4598].
			from = pdf.IndexOf('>', start) + 1;
			Encoding.ASCII.GetBytes($"/ByteRange [0 {start,10} {from,10} {bytes.Length - from,10}]").CopyTo(bytes, range);
			if (!signature.DocumentTimeStamp)
			{
				// The range is patched before signing, so the CMS covers the final /ByteRange
				// text; the signed data is everything except the bracketed hex.
				byte[] cms = Sign([.. bytes[..start], .. bytes[from..]], signature.SigningTime, signature.TimeStamp);
				// Written just after '<' over the zeros; any zeros past the end of the hex remain
				// as padding.
				Encoding.ASCII.GetBytes(Convert.ToHexString(cms)).CopyTo(bytes, start + 1);
			}
		}

		return bytes;
	}

	public static byte[] Sign(byte[] content, DateTime? signingTime, DateTimeOffset? timeStamp)
	{
		// detached: true leaves the content out of the encoding, so the file holds only the
		// signature data.
		var cms = new SignedCms(new ContentInfo(content), detached: true);
		var signer = new CmsSigner(Certificate);
		if (signingTime is DateTime time)
		{
			signer.SignedAttributes.Add(new Pkcs9SigningTime(time));
		}

		cms.ComputeSignature(signer);
		// Added after ComputeSignature because it attaches to the SignerInfo that call creates,
		// outside the signed attributes.
		if (timeStamp is DateTimeOffset stamped)
		{
			cms.SignerInfos[0].AddUnsignedAttribute(new AsnEncodedData("1.2.840.113549.1.9.16.2.14", TimeStampToken(stamped)));
		}

		return cms.Encode();
	}

	/// <summary>
	/// An RFC 3161 token: a TSTInfo signed with SignedCms, with the ESS signing certificate.
	/// </summary>
	private static byte[] TimeStampToken(DateTimeOffset time)
	{
		// The message imprint is 32 zero bytes and the serial number is 1; only the time differs
		// between tokens.
		var info = new Rfc3161TimestampTokenInfo(new Oid("1.2.3.4"), new Oid("2.16.840.1.101.3.4.2.1"), new byte[32], new byte[] { 1 }, time);
		// The content type marks the encapsulated content as TSTInfo; unlike Sign's CMS, this one
		// is not detached.
		var token = new SignedCms(new ContentInfo(new Oid("1.2.840.113549.1.9.16.1.4"), info.Encode()));
		// The three nested sequences are the attribute value, its list of certificate IDs, and one
		// ID holding only the hash, which leaves the hash algorithm at its SHA-256 default.
		var writer = new AsnWriter(AsnEncodingRules.DER);
		using (writer.PushSequence())
		using (writer.PushSequence())
		using (writer.PushSequence())
		{
			writer.WriteOctetString(SHA256.HashData(Certificate.RawData));
		}

		var signer = new CmsSigner(Certificate);
		signer.SignedAttributes.Add(new AsnEncodedData("1.2.840.113549.1.9.16.2.47", writer.Encode()));
		token.ComputeSignature(signer);
		return token.Encode();
	}

	public static string Save(byte[] bytes, string extension)
	{
		// A GUID name gives each call its own file in the temp folder; nothing here deletes it.
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
		File.WriteAllBytes(path, bytes);
		return path;
	}
}
