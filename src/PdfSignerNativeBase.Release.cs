using GarsaRen;

namespace GarsaRen;

public partial class PdfSignerNativeBase
{
	/// <summary>
	/// Releases the native object once; a second call finds the field null and does nothing.
	/// </summary>
	private unsafe void hgz()
	{
		CPdfSignerImplPtr* ptr = m_instance;
		if (ptr != null)
		{
			Module1.ReleasePdfSigner(ptr);
			m_instance = null;
		}
	}
}
