/// <summary>
/// Holds a single box state whose value 0 is also the enum default.
/// </summary>
public enum EBoxState
{
    BS_READY_TO_GET = 0
}
