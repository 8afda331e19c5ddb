using UnityEngine;

public class GlobalEffect
{
}
