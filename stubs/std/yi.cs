// Stand-in for a C++ standard library type: a vector iterator, passed by value, that holds its
// element pointer.
namespace std;

public unsafe struct yi
{
	public PeltaDex.X509Certificate* _Ptr;
}
