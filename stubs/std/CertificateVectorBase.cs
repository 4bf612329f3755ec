// Stand-in for a C++ standard library type.
public struct CertificateVectorBase { }
