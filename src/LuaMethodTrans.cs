using UnityEngine;

public class LuaMethodTrans
{
}
