using UnityEngine;

public class RunningParticleScaler : MonoBehaviour
{
}
