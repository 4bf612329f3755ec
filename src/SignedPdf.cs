/*
 * Wraps a native signed-PDF pointer, reports its signer and page counts, and creates a new
 * PdfSigner on each GetSigner call.
 */
namespace GarsaRen;

public class SignedPdf : SignedPdfNativeBase
{
	public unsafe SignedPdf(CSignedPdfImplPtr* impl)
		: base(impl)
	{
	}

	public unsafe int SignerCount => Module1.frf(m_instance);

	public unsafe int PageCount => Module1.fri(m_instance);

	public unsafe PdfSigner GetSigner(int index)
	{
		return new PdfSigner(Module1.GetPdfSigner(m_instance, index));
	}
}
