using UnityEngine;

public class HeroVoice : MonoBehaviour
{
}
