// Stand-in for a type of the product's outside library QuaroTia.
namespace QuaroTia;

public struct PDFException { }
