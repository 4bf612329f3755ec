// Stand-in for a C++ standard library type.
namespace std;

public struct nb { }
