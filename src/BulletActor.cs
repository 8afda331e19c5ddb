/*
 * Empty MonoBehaviour component with only a parameterless constructor and no behavior.
 */
using UnityEngine;

internal class BulletActor : MonoBehaviour
{
    public BulletActor()
    {

    }
}
