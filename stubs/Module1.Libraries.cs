// Stand-in for the product's outside libraries (PeltaDex certificates, TorviRia and QuaroTia
// exceptions and logger, the ATL module): a native object of theirs holds a handle of the
// managed object it stands for in its first 8 bytes.
using System;
using System.Runtime.ExceptionServices;

internal partial class Module1
{
	internal static unsafe void flw(PeltaDex.X509Certificate* self, PeltaDex.X509Certificate* certificate)
	{
		AssignHeld(self, certificate, CertificateSize);
	}

	internal static unsafe TorviRia.TspException* fmb(TorviRia.TspException* self, TorviRia.TspException* other)
	{
		return (TorviRia.TspException*)CopyHeld(self, other, 80);
	}

	internal static unsafe QuaroTia.PDFException* dxx(QuaroTia.PDFException* self, QuaroTia.PDFException* other)
	{
		return (QuaroTia.PDFException*)CopyHeld(self, other, 128);
	}

	internal static unsafe void dxe(TorviRia.TspException* self)
	{
		ExceptionDispatchInfo.Throw(Held<Exception>(self));
	}

	internal static unsafe void fls(QuaroTia.Logger* self)
	{
	}

	internal static unsafe void dpr(ATL.mg* self)
	{
	}
}
