/*
 * Destroys its GameObject lifeTime seconds after Start, using a delayed Invoke.
 */
using UnityEngine;

public class AutoDestory : MonoBehaviour
{
    public float lifeTime = 1.5f;
    void Start()
    {
        Invoke("DestorySelf", lifeTime);
    }

    void DestorySelf()
    {
        gameObject.Destroy();
    }
}
