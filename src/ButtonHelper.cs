using UnityEngine;

/// <summary>
/// 按钮相关的辅助信息
/// </summary>
public class ButtonHelper : MonoBehaviour
{
    /// <summary>
    /// 类型，不同类型播放不同的声音
    /// </summary>
    public enum ButtonSndType
    {
        BTN_OK,
        BTN_CANCEL,
        BTN_START,
    }

    /// <summary>
    /// Defaults to BTN_OK, the first enum value.
    /// </summary>
    public ButtonSndType BtnType;

    // Use this for initialization
    void Start()
    {

    }
}
