using UnityEngine;

public class PageEffectMgr
{
}
