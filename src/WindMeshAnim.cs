using UnityEngine;

public class WindMeshAnim : MonoBehaviour
{
}
