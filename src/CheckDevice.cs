/*
 * Calls DeviceInfo.GetDeviceState once, in Awake, when this object initializes.
 */
using UnityEngine;

public class CheckDevice : MonoBehaviour
{
     void Awake()
     {
          DeviceInfo.GetDeviceState();
     }
}
