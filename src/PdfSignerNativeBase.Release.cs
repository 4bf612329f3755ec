namespace GarsaRen;

public partial class PdfSignerNativeBase
{
	/// <summary>
	/// Releases the native object once; a second call finds the field null and does nothing.
	/// </summary>
	private unsafe void hgz()
	{
		if (m_instance != null)
		{
			Module1.ReleasePdfSigner(m_instance);
			m_instance = null;
		}
	}
}
