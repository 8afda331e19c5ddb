using UnityEngine;

/// <summary>
/// Only holds settings for other code to read. Start does nothing.
/// </summary>
public class ClickSoundHolder:MonoBehaviour
{
    /// <summary>
    /// NoClear/清理点击效果（资源解绑时，不释放该效果资源，值为：true）
    /// </summary>
    public bool NoClear;
    /// <summary>
    /// ClickPoint/点击效果
    /// </summary>
    public string SoundHolder = string.Empty;

    /// <summary>
    /// Replace / 效果替换(有效果：true; 无：false); default value: true
    /// </summary>
    public bool SoundReplace = true;

    void Start()
    {

    }
}
