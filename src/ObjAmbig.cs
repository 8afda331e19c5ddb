/// <summary>
/// None is 0, U3dObj 1, NetObj 2, and All is 3, which equals U3dObj OR NetObj.
/// </summary>
public enum ObjAmbig
{
    None,
    U3dObj,
    NetObj,
    All
}
