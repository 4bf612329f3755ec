/*
 * Digest algorithms fom maps from signer OIDs; any other gives Unknown.
 */
namespace GarsaRen;

public enum HashAlgorithm
{
	Unknown,
	Sha1,
	Sha256,
	Sha384,
	Sha512
}
