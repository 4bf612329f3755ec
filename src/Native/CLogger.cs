/// <summary>
/// Field-less struct, used only as the target type of native pointers.
/// </summary>
public struct CLogger { }
