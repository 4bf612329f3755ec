/*
 * Checks that detached CMS files are read back with their signer count and signing time. It also
 * checks that a certificate set on TsaOptions stays held after the caller disposes its own copy,
 * until GarsaRen_UnInitialize clears it.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Xunit;
using static GarsaRen.Tests.SignedFiles;

namespace GarsaRen.Tests;

public class SignedDataTests
{
	[Fact]
	public void ReadsSignersAndTheirSigningTime()
	{
		var time = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
		using var utilities = new Utilities();
		using SignedData withTime = utilities.VerifySignedData(Save(Sign([1, 2, 3], time, null), ".p7s"));
		using SignedData withoutTime = utilities.VerifySignedData(Save(Sign([1, 2, 3], null, null), ".p7s"));

		Assert.Equal(1, withTime.SignerCount);
		using Signer signer = withTime.GetSigner(0);
		// The signing time is read back converted to local time; with no signing-time attribute,
		// the zero OLE date is returned.
		Assert.Equal(time.ToLocalTime(), signer.SigningTimeLocal);
		Assert.Equal(DateTime.FromOADate(0), withoutTime.GetSigner(0).SigningTimeLocal);
		Assert.Throws<ArgumentOutOfRangeException>(() => withTime.GetSigner(1));
	}

	[Fact]
	public unsafe void TsaOptionsHoldTheirOwnCopyUntilUnInitialize()
	{
		var certificate = new Utilities().VerifyPdf(Save(Pdf(false, new Signature()), ".pdf")).GetSigner(0).Certificate;
		TsaOptions.TsaAuthCertificate = certificate;
		// Disposing the caller's object before the check shows that the held certificate is a
		// separate object.
		certificate.Dispose();

		Assert.Equal(SignedFiles.Certificate.Thumbprint, Module1.Held<X509Certificate2>(Module1.fhx()).Thumbprint);
		Assert.Equal(0, Module1.GarsaRen_UnInitialize());
		// After UnInitialize, the nint that fhx() points to reads as zero.
		Assert.Equal(0, *(nint*)Module1.fhx());
	}
}
