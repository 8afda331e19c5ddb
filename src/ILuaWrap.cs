/// <summary>
/// A contract with one method; implementers do their registration when Register is called.
/// </summary>
public interface ILuaWrap
{
    void Register();
}
