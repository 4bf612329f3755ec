/*
 * Holds a native time-stamp pointer for TimeStamp. Each construction in the default AppDomain
 * registers GarsaRen_UnInitialize for exit, and Dispose runs hgx and then suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarsaRen;

public partial class TimeStampNativeBase : IDisposable
{
	protected unsafe CTimeStampImpl* m_instance;

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		hgx();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	public unsafe TimeStampNativeBase(CTimeStampImpl* instance)
	{
		m_instance = instance;
		if (AppDomain.CurrentDomain.IsDefaultAppDomain())
		{
			Module1._onexit_m(&Module1.GarsaRen_UnInitialize);
		}
	}
}
