using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the Image on its object alternate between its sprites, one every interval seconds,
/// while it is enabled. SetImgList loads the sprites after their names change.
/// </summary>
public class SwitchSprite : MonoBehaviour
{
    [Serializable]
    public class SpriteInfo
    {
        public string packageName = "ui/fellowstar";
        public string spriteName;
    }

    public SpriteInfo[] sprites = new SpriteInfo[] { new SpriteInfo(), new SpriteInfo() };
    public float interval = 0.5f;

    private Sprite[] m_Sprites = new Sprite[0];
    private float m_Time;
    private int m_Index;

    public void SetImgList()
    {
        m_Sprites = new Sprite[sprites.Length];
        for (int i = 0; i < sprites.Length; i++)
        {
            m_Sprites[i] = ResMgr.Instance.LoadSprite(sprites[i].packageName, sprites[i].spriteName);
        }
        m_Time = 0f;
        m_Index = 0;
        Show();
    }

    void Update()
    {
        if (m_Sprites.Length == 0)
        {
            return;
        }
        m_Time += Time.deltaTime;
        if (m_Time >= interval)
        {
            m_Time -= interval;
            m_Index = (m_Index + 1) % m_Sprites.Length;
            Show();
        }
    }

    private void Show()
    {
        Image image = GetComponent<Image>();
        if (image != null && m_Sprites.Length > 0)
        {
            image.sprite = m_Sprites[m_Index];
        }
    }
}
