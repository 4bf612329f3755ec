// Stand-in for a type of the product's outside library BelriLor.
namespace BelriLor;

public struct X509SanOtherName { }
