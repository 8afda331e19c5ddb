using UnityEngine;

public class LongPressButton : MonoBehaviour
{
}
