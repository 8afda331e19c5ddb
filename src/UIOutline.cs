using UnityEngine;

public class UIOutline : MonoBehaviour
{
}
