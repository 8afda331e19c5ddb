using UnityEngine;

public class AgentComponent : MonoBehaviour
{
}
