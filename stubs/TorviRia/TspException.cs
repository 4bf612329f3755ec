// Stand-in for a type of the product's outside library TorviRia.
namespace TorviRia;

public struct TspException { }
