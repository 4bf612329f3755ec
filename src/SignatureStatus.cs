/*
 * Valid when decoding and checking the signature raised no error; otherwise Invalid.
 */
namespace GarsaRen;

public enum SignatureStatus
{
	Valid,
	Invalid
}
