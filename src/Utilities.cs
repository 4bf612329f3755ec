namespace GarsaRen;

public class Utilities : UtilitiesNativeBase
{
	public unsafe Utilities()
		: base((CUtilitiesImpl*)Module1.@new(8uL))
	{
	}

	/// <summary>
	/// Reads the file now; a missing file throws as File.ReadAllBytes does.
	/// </summary>
	public unsafe SignedPdf VerifyPdf(string fileName)
	{
		return new SignedPdf(Module1.VerifyPdf(m_instance, fileName));
	}

	public unsafe SignedData VerifySignedData(string fileName)
	{
		return new SignedData(Module1.VerifySignedData(m_instance, fileName));
	}
}
