using UnityEngine;

public class RadialBlurEffectMgr : MonoBehaviour
{
}
