/*
 * Holds a native signed-data pointer for derived wrappers. Each construction in the default
 * AppDomain registers GarsaRen_UnInitialize for exit, and Dispose runs hkm and then suppresses
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarsaRen;

public partial class SignedDataNativeBase : IDisposable
{
	protected unsafe CSignedDataImpl* m_instance;

	public unsafe SignedDataNativeBase(CSignedDataImpl* instance)
	{
		m_instance = instance;
		if (AppDomain.CurrentDomain.IsDefaultAppDomain())
		{
			Module1._onexit_m(&Module1.GarsaRen_UnInitialize);
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		hkm();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
