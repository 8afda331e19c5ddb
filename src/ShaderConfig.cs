using System;
using System.Collections.Generic;

/// <summary>
/// A shader by name with the float and color values to set on materials that take it; a
/// SceneSetting keeps one for normal and one for high quality.
/// </summary>
[Serializable]
public class ShaderConfig
{
    public string name;
    public List<ShaderFloatArg> floatArgs = new List<ShaderFloatArg>();
    public List<ShaderColorArg> colorArgs = new List<ShaderColorArg>();
}
