using UnityEngine;

public class PrefabSceneSetting : MonoBehaviour
{
}
