using UnityEngine;

public class CombineSkinnedMeshes : MonoBehaviour
{
}
