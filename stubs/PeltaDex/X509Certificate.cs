// Stand-in for a type of the product's outside library PeltaDex.
namespace PeltaDex;

public struct X509Certificate { }
