using GarsaRen;

namespace GarsaRen;

public partial class UtilitiesNativeBase
{
	/// <summary>
	/// Releases the native object once; a second call finds the field null and does nothing.
	/// </summary>
	private unsafe void hqt()
	{
		CUtilitiesImpl* ptr = m_instance;
		if (ptr != null)
		{
			Module1.Release(ptr, 8uL);
			m_instance = null;
		}
	}
}
