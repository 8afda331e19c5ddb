using UnityEngine;

public class GemData
{
}
