using UnityEngine;

public class BuffData
{
}
