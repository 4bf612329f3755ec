/*
 * PAdES baseline levels that fpd picks from SubFilter, timestamps and DSS.
 */
namespace GarsaRen;

public enum PadesProfile
{
	None,
	BaselineB,
	BaselineT,
	BaselineLT,
	BaselineLTA
}
