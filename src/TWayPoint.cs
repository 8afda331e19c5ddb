using UnityEngine;

public class TWayPoint : MonoBehaviour
{
}
