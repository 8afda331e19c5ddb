using UnityEngine;

public class TextShowController : MonoBehaviour
{
}
