// Stand-in for a type of the product's outside library zalnevel.
namespace zalnevel;

public struct zi { }
