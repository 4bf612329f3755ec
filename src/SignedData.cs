/*
 * Managed handle to a native SignedCms block; SignerCount and GetSigner pass it to Module1.
 */
namespace GarsaRen;

public class SignedData : SignedDataNativeBase
{
	public unsafe SignedData(CSignedDataImpl* impl)
		: base(impl)
	{
	}

	public unsafe int SignerCount => Module1.GetSignerCount(m_instance);

	public unsafe Signer GetSigner(int index)
	{
		return new Signer(Module1.GetSigner(m_instance, index));
	}
}
