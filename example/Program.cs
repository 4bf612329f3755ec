/*
 * Opens each command-line path and prints what the library reads from it. A .pdf name, in any
 * letter case, goes through VerifyPdf with its signers and their signature timestamps; any other
 * name goes through VerifySignedData and its signers' local signing times. Each wrapper sits in a
 * using declaration, so its native block is freed at the end of the loop body that made it.
 */
using System;
using System.IO;
using GarsaRen;

// Prints what the library reads from each signed PDF (.pdf) or CMS signature file (.p7s, .p7m).
using var utilities = new Utilities();
foreach (string path in args)
{
	Console.WriteLine(path);
	// Any other extension, not only .p7s or .p7m, takes the CMS branch, where a file that does not
	// decode as CMS throws and nothing here catches it.
	if (Path.GetExtension(path).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
	{
		using SignedPdf pdf = utilities.VerifyPdf(path);
		Console.WriteLine($"  PageCount: {pdf.PageCount}");
		Console.WriteLine($"  SignerCount: {pdf.SignerCount}");
		for (int i = 0; i < pdf.SignerCount; i++)
		{
			using PdfSigner signer = pdf.GetSigner(i);
			Console.WriteLine($"  Signer {i}:");
			Console.WriteLine($"    SignatureStatus: {signer.SignatureStatus}");
			Console.WriteLine($"    SignatureErrorStatus: {signer.SignatureErrorStatus}");
			Console.WriteLine($"    PdfSignatureInfoStatus: {signer.PdfSignatureInfoStatus}");
			Console.WriteLine($"    PdfSignatureProfile: {signer.PdfSignatureProfile}");
			Console.WriteLine($"    PdfContainsTimeStamp: {signer.PdfContainsTimeStamp}");
			Console.WriteLine($"    HashAlgorithm: {signer.HashAlgorithm}");
			Console.WriteLine($"    SigningTime: {signer.SigningTime}");
			Console.WriteLine($"    SigningTimeLocal: {signer.SigningTimeLocal}");
			Console.WriteLine($"    SignatureTimeStampCount: {signer.SignatureTimeStampCount}");
			for (int j = 0; j < signer.SignatureTimeStampCount; j++)
			{
				using TimeStamp timeStamp = signer.GetSignatureTimeStamp(j);
				Console.WriteLine($"    TimeStamp {j} TimeLocal: {timeStamp.TimeLocal}");
			}
		}
	}
	else
	{
		using SignedData data = utilities.VerifySignedData(path);
		Console.WriteLine($"  SignerCount: {data.SignerCount}");
		for (int i = 0; i < data.SignerCount; i++)
		{
			using Signer signer = data.GetSigner(i);
			Console.WriteLine($"  Signer {i} SigningTimeLocal: {signer.SigningTimeLocal}");
		}
	}
}
