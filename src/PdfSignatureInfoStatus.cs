/*
 * Whether a PDF signature's second byte span ends at the file's end.
 */
namespace GarsaRen;

public enum PdfSignatureInfoStatus
{
	CoversWholeDocument,
	ModifiedAfterSigning
}
