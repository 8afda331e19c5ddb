using UnityEngine;

public class UnscaleTimeEffect : MonoBehaviour
{
}
