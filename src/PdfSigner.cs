/*
 * Wraps the native signer held in the inherited m_instance and exposes its data as read-only
 * properties. Each getter calls into Module1 on every access, so no value is cached. Enum values
 * are casts of native integers, and dates arrive as OLE Automation doubles passed through
 * DateTime.FromOADate.
 */
using System;
using System.Runtime.InteropServices;

namespace GarsaRen;

public class PdfSigner : PdfSignerNativeBase, ISigner
{
	public unsafe PdfSignatureInfoStatus PdfSignatureInfoStatus => (PdfSignatureInfoStatus)Module1.fpc(m_instance);

	public unsafe PadesProfile PdfSignatureProfile => (PadesProfile)Module1.fpd(m_instance);

	public unsafe bool PdfContainsTimeStamp
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Only a native result of exactly 1 counts as true.
			return Module1.fpe(m_instance) == 1;
		}
	}

	public virtual unsafe ValueType SigningTime => DateTime.FromOADate(Module1.fok(m_instance));

	public virtual unsafe ValueType SigningTimeLocal => DateTime.FromOADate(Module1.fol(m_instance));

	public virtual unsafe HashAlgorithm HashAlgorithm => (HashAlgorithm)Module1.fom(m_instance);

	public virtual unsafe Certificate Certificate
	{
		get
		{
			// The 1704-byte block is built in place by fme; the finally block frees it only if fop
			// or fme throws, and a null allocation yields a Certificate wrapping null.
			CCertificateImpl* place = (CCertificateImpl*)Module1.@new(1704uL);
			bool constructed = false;
			CCertificateImpl* impl;
			try
			{
				if (place != null)
				{
					impl = Module1.fme(place, Module1.fop(m_instance));
					constructed = true;
				}
				else
				{
					impl = null;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(place, 1704uL);
				}
			}
			return new Certificate(impl);
		}
	}

	public virtual unsafe int SignatureTimeStampCount => Module1.fos(m_instance);

	/// <summary>
	/// Each call returns a new disposable TimeStamp wrapper.
	/// </summary>
	public unsafe TimeStamp GetSignatureTimeStamp(int index)
	{
		return new TimeStamp(Module1.GetSignatureTimeStamp(m_instance, index));
	}

	public virtual unsafe SignatureStatus SignatureStatus => (SignatureStatus)Module1.fou(m_instance);

	public virtual unsafe int SignatureErrorStatus => Module1.fow(m_instance);

	public unsafe PdfSigner(CPdfSignerImplPtr* impl)
		: base(impl)
	{
	}
}
