namespace GarsaRen;

public partial class UtilitiesNativeBase
{
	/// <summary>
	/// Releases the native object once; a second call finds the field null and does nothing.
	/// </summary>
	private unsafe void hqt()
	{
		if (m_instance != null)
		{
			Module1.Release(m_instance, 8uL);
			m_instance = null;
		}
	}
}
