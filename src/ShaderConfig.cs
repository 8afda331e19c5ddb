using UnityEngine;

public class ShaderConfig
{
}
