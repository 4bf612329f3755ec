/// <summary>
/// Field-less struct that carries no data of its own.
/// </summary>
public struct CLoadLibrary { }
