/*
 * Holds a native signer pointer for Signer. Each construction in the default AppDomain registers
 * GarsaRen_UnInitialize for exit, and Dispose runs hkk and then suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarsaRen;

public partial class SignerNativeBase : IDisposable
{
	protected unsafe CSignerImpl* m_instance;

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		hkk();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	public unsafe SignerNativeBase(CSignerImpl* instance)
	{
		m_instance = instance;
		if (AppDomain.CurrentDomain.IsDefaultAppDomain())
		{
			Module1._onexit_m(&Module1.GarsaRen_UnInitialize);
		}
	}
}
