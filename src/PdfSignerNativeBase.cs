/*
 * Holds the native signer pointer for derived wrappers. Each construction in the default AppDomain
 * registers GarsaRen_UnInitialize as an exit callback, and Dispose runs hgz and then suppresses
 * finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarsaRen;

public partial class PdfSignerNativeBase : IDisposable
{
	protected unsafe CPdfSignerImplPtr* m_instance;

	public unsafe PdfSignerNativeBase(CPdfSignerImplPtr* instance)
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
		hgz();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
