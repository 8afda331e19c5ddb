using UnityEngine;

public class Shake : MonoBehaviour
{
}
