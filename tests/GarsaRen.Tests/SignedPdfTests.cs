/*
 * Tests how signed PDFs built by SignedFiles are read: signer and page counts, a signature's
 * status, hash, profile, times and timestamps. They also check how changed or appended bytes, bad
 * indexes and a missing file are reported. Each PDF is saved to a new temporary file and opened
 * through Utilities.VerifyPdf.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Xunit;
using static GarsaRen.Tests.SignedFiles;

namespace GarsaRen.Tests;

public class SignedPdfTests
{
	private static readonly DateTime SigningTime = new(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

	/// <summary>
	/// One minute and one second after SigningTime, so a test that confused the two times would
	/// fail.
	/// </summary>
	private static readonly DateTimeOffset TimeStampTime = new(2024, 5, 6, 7, 9, 10, TimeSpan.Zero);

	private static SignedPdf Open(byte[] pdf)
	{
		return new Utilities().VerifyPdf(Save(pdf, ".pdf"));
	}

	private static PdfSigner FirstSigner(bool dss, params Signature[] signatures)
	{
		return Open(Pdf(dss, signatures)).GetSigner(0);
	}

	[Fact]
	public void CountsSignaturesButNotDocumentTimeStampsAndPages()
	{
		using SignedPdf pdf = Open(Pdf(true, new Signature(), new Signature(DocumentTimeStamp: true, SubFilter: "ETSI.RFC3161"), new Signature()));

		// Three signature entries, one of them a document timestamp, yield two signers; the page
		// count comes from the two-page tree that Pdf always writes.
		Assert.Equal(2, pdf.SignerCount);
		Assert.Equal(2, pdf.PageCount);
	}

	[Fact]
	public void ReadsEachPropertyOfAValidSignature()
	{
		using PdfSigner signer = FirstSigner(false, new Signature(SigningTime: SigningTime, TimeStamp: TimeStampTime));

		Assert.Equal(SignatureStatus.Valid, signer.SignatureStatus);
		Assert.Equal(0, signer.SignatureErrorStatus);
		Assert.Equal(PdfSignatureInfoStatus.CoversWholeDocument, signer.PdfSignatureInfoStatus);
		Assert.Equal(HashAlgorithm.Sha256, signer.HashAlgorithm);
		// SigningTime is compared as UTC, and SigningTimeLocal after conversion to local time.
		Assert.Equal(SigningTime, signer.SigningTime);
		Assert.Equal(SigningTime.ToLocalTime(), ((ISigner)signer).SigningTimeLocal);
		// False because no document timestamp was added; the signature's own timestamp shows in
		// SignatureTimeStampCount instead.
		Assert.False(signer.PdfContainsTimeStamp);
		Assert.Equal(PadesProfile.BaselineT, signer.PdfSignatureProfile);
		Assert.Equal(1, signer.SignatureTimeStampCount);
		using TimeStamp timeStamp = signer.GetSignatureTimeStamp(0);
		Assert.Equal(TimeStampTime.LocalDateTime, timeStamp.TimeLocal);
	}

	[Fact]
	public unsafe void CertificateHoldsTheSignersCertificateAfterThePdfSignerIsGone()
	{
		PdfSigner signer = FirstSigner(false, new Signature());
		using Certificate certificate = signer.Certificate;
		// Disposed twice to show that a second Dispose does not throw, and that the certificate
		// taken beforehand still holds its instance.
		signer.Dispose();
		signer.Dispose();

		Assert.Equal(SignedFiles.Certificate.Thumbprint, Module1.Held<X509Certificate2>(certificate.GetInstance()).Thumbprint);
	}

	/// <summary>
	/// adbe.pkcs7 gives None even with everything else present. CAdES without a signature timestamp
	/// stays BaselineB even with DSS and a document timestamp. Adding the timestamp gives T, adding
	/// DSS then gives LT, and adding a document timestamp gives LTA.
	/// </summary>
	[Theory]
	[InlineData("adbe.pkcs7.detached", true, true, true, PadesProfile.None)]
	[InlineData("ETSI.CAdES.detached", false, true, true, PadesProfile.BaselineB)]
	[InlineData("ETSI.CAdES.detached", true, false, false, PadesProfile.BaselineT)]
	[InlineData("ETSI.CAdES.detached", true, true, false, PadesProfile.BaselineLT)]
	[InlineData("ETSI.CAdES.detached", true, true, true, PadesProfile.BaselineLTA)]
	public void ProfileFollowsSubFilterTimeStampDssAndDocumentTimeStamp(string subFilter, bool timeStamp, bool dss, bool documentTimeStamp, PadesProfile profile)
	{
		var signature = new Signature(subFilter, TimeStamp: timeStamp ? TimeStampTime : null);
		Signature[] signatures = documentTimeStamp ? [signature, new Signature(DocumentTimeStamp: true)] : [signature];
		using PdfSigner signer = FirstSigner(dss, signatures);

		Assert.Equal(profile, signer.PdfSignatureProfile);
		Assert.Equal(documentTimeStamp, signer.PdfContainsTimeStamp);
	}

	[Fact]
	public void SigningTimeFallsBackToMThenToZero()
	{
		using PdfSigner fromM = FirstSigner(false, new Signature(M: "D:20230405060708+02'00'"));
		using PdfSigner neither = FirstSigner(false, new Signature(M: null));

		// The +02'00' offset is removed, so 06:07:08 in /M becomes 04:07:08 UTC; DateTime equality
		// does not compare Kind.
		Assert.Equal(new DateTime(2023, 4, 5, 4, 7, 8), fromM.SigningTime);
		Assert.Equal(DateTime.FromOADate(0), neither.SigningTime);
	}

	[Fact]
	public void ChangedSignedByteMakesTheSignatureInvalid()
	{
		byte[] pdf = Pdf(false, new Signature());
		// The first "200]" is in the first page's MediaBox, inside the signed range; flipping its
		// low bit turns '2' into '3'.
		pdf[Encoding.Latin1.GetString(pdf).IndexOf("200]")] ^= 1;
		using PdfSigner signer = Open(pdf).GetSigner(0);

		Assert.Equal(SignatureStatus.Invalid, signer.SignatureStatus);
		Assert.NotEqual(0, signer.SignatureErrorStatus);
	}

	[Fact]
	public void BytesAppendedAfterSigningAreReported()
	{
		using PdfSigner signer = Open([.. Pdf(false, new Signature()), .. "\n% update\n"u8]).GetSigner(0);

		// The added bytes lie past the last byte range and leave the signed bytes unchanged, so
		// the file is reported as modified while the signature stays valid.
		Assert.Equal(PdfSignatureInfoStatus.ModifiedAfterSigning, signer.PdfSignatureInfoStatus);
		Assert.Equal(SignatureStatus.Valid, signer.SignatureStatus);
	}

	[Fact]
	public void IndexOutOfRangeAndMissingFileThrow()
	{
		using SignedPdf pdf = Open(Pdf(false, new Signature(), new Signature(DocumentTimeStamp: true)));
		using PdfSigner signer = pdf.GetSigner(0);

		// The document timestamp is not counted, so index 1 is out of range. The signature has no
		// timestamp, so index 0 of its timestamps also throws.
		Assert.Throws<ArgumentOutOfRangeException>(() => pdf.GetSigner(1));
		Assert.Throws<ArgumentOutOfRangeException>(() => signer.GetSignatureTimeStamp(0));
		Assert.Throws<FileNotFoundException>(() => new Utilities().VerifyPdf("missing.pdf"));
	}
}
