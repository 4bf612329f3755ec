/*
 * Write-only setting that passes the certificate's native instance to frv, along with fhx's
 * result.
 */
namespace GarsaRen;

public static class TsaOptions
{
	public static unsafe Certificate TsaAuthCertificate
	{
		set
		{
			Module1.frv(Module1.fhx(), value.GetInstance());
		}
	}
}
