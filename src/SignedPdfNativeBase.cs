/*
 * Owns a native signed-PDF pointer. The constructor stores it and, in the default AppDomain,
 * registers GarsaRen_UnInitialize for exit; Dispose frees the pointer through ReleaseInstance.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarsaRen;

public class SignedPdfNativeBase : IDisposable
{
	protected unsafe CSignedPdfImplPtr* m_instance;

	public unsafe SignedPdfNativeBase(CSignedPdfImplPtr* instance)
	{
		m_instance = instance;
		if (AppDomain.CurrentDomain.IsDefaultAppDomain())
		{
			Module1._onexit_m(&Module1.GarsaRen_UnInitialize);
		}
	}

	private unsafe void ReleaseInstance()
	{
		// Setting the field to null afterwards makes a second Dispose do nothing, so fqv and the
		// 8-byte delete run at most once per pointer.
		if (m_instance != null)
		{
			Module1.fqv(m_instance);
			Module1.delete(m_instance, 8uL);
			m_instance = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		ReleaseInstance();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
