/*
 * Adds this object's animator to the shared CustomAnimatorCulling list from Awake until OnDestroy,
 * and starts it disabled until the culling group reports it visible.
 */
using UnityEngine;

public class RegisterCulling : MonoBehaviour
{
    private CustomAnimatorCulling.Target target;

    void Awake()
    {
        target = new CustomAnimatorCulling.Target(gameObject, transform);
        CustomAnimatorCulling.targets.Add(target);
    }

    void Start()
    {
        GetComponent<Animator>().enabled = false;
    }

    void OnDestroy()
    {
        CustomAnimatorCulling.targets.Remove(target);
    }
}
