using UnityEngine;

//角色触发器
public class FighterTrigger : MonoBehaviour
{
}
