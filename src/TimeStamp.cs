/*
 * Wraps a native time-stamp pointer and turns its local time from an OLE Automation date into a
 * DateTime.
 */
using System;

namespace GarsaRen;

public class TimeStamp : TimeStampNativeBase
{
	public unsafe TimeStamp(CTimeStampImpl* impl)
		: base(impl)
	{
	}

	public unsafe ValueType TimeLocal => DateTime.FromOADate(Module1.frr(m_instance));
}
