/// <summary>
/// Values read under this name (TowerManager.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum OpCode
{
    OK = 0,
}
