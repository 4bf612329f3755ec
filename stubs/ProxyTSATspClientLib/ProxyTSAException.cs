// Stand-in for a type of the product's outside library ProxyTSATspClientLib.
namespace ProxyTSATspClientLib;

public struct ProxyTSAException { }
