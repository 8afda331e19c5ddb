using UnityEngine;

public class SwitchSprite : MonoBehaviour
{
}
