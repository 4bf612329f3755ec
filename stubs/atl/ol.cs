// Stand-in for an ATL type.
namespace ATL;

public struct ol { }
