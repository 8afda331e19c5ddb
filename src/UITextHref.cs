using UnityEngine;

public class UITextHref : MonoBehaviour
{
}
