using System;

namespace GarsaRen;

/// <summary>
/// Owns a native certificate (1704 bytes) and releases it on Dispose.
/// </summary>
public class Certificate : IDisposable
{
	private unsafe CCertificateImpl* m_instance;

	public unsafe Certificate(CCertificateImpl* impl)
	{
		m_instance = impl;
	}

	public unsafe CCertificateImpl* GetInstance()
	{
		return m_instance;
	}

	public unsafe void Dispose()
	{
		if (m_instance != null)
		{
			Module1.Release(m_instance, 1704uL);
			m_instance = null;
		}

		GC.SuppressFinalize(this);
	}
}
