/*
 * Wraps a native signer pointer and turns its local signing time from an OLE Automation date into
 * a DateTime.
 */
using System;

namespace GarsaRen;

public class Signer : SignerNativeBase, ISigner
{
	public virtual unsafe ValueType SigningTimeLocal => DateTime.FromOADate(Module1.frk(m_instance));

	public unsafe Signer(CSignerImpl* impl)
		: base(impl)
	{
	}
}
