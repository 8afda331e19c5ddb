/*
 * Once in Start, stretches this RectTransform over its parent. Unless the mode is FullFill, it
 * then pushes the offsets outward or inward so the element keeps the ratio aspect (width/height)
 * while fitting inside or covering a container, which is either the parent rect or the UIManager
 * root.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullSizeBg : MonoBehaviour
{
    public enum FillType
    {
        FillRect,       //填满parent矩形
        FillScreen      //填满屏幕
    }

    public enum ExpandType
    {
        FullFill,       //正好填充整个目标
        PreferInner,    //保持比例，趋向与缩小图片到目标内部
        PreferOuter     //保持比例，趋向于放大图片到目标外部
    }

	[Header("填满类型：FillRect 填满parent矩形; FillScreen 填满屏幕")]
    public FillType fillType = FillType.FillScreen;
	[Header("缩放类型：FullFill 正好填充整个目标; PreferInner 保持比例，趋向与缩小图片到目标内部; PreferOute 保持比例，趋向于放大图片到目标外部")]
	public ExpandType expandType = ExpandType.PreferOuter;

	[Header("指定比例 宽度/高度")]
    public float aspect = 1f;

    void Start()
    {
        var rt = transform as RectTransform;
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;
        if (expandType == ExpandType.FullFill)
        {
            return;
        }
        // Container size stays (1, 1) for any fill type not handled below.
        Vector2 containerSize = Vector2.one;
        if (fillType == FillType.FillRect)
        {
            containerSize = (transform.parent as RectTransform).rect.size;
        }
        else if (fillType == FillType.FillScreen)
        {
            containerSize = UIManager.Instance.transform.GetComponent<RectTransform>().rect.size;
        }
        // With a 1920x1080 container (about 1.78) and aspect 1, PreferOuter takes the first
        // branch: offset .5 * (1920 - 1080) = 420 extends the height to 1920 to cover. PreferInner
        // gives .5 * (1080 - 1920) = -420, shrinking the width to 1080 to fit inside.
        var expand = containerSize.x / containerSize.y;
        if (expandType == ExpandType.PreferInner)
        {
            if (expand > aspect)
            {
                var offset = .5f * (containerSize.y * aspect - containerSize.x);
                rt.offsetMin = rt.offsetMin.SetX(-offset);
                rt.offsetMax = rt.offsetMax.SetX(offset);
            }
            else
            {
                var offset = .5f * (containerSize.x / aspect - containerSize.y);
                rt.offsetMin = rt.offsetMin.SetY(-offset);
                rt.offsetMax = rt.offsetMax.SetY(offset);
            }
        }
        else if (expandType == ExpandType.PreferOuter)
		{
        	if(expand > aspect)
        	{
                var offset = .5f * (containerSize.x / aspect - containerSize.y);
        		rt.offsetMin = rt.offsetMin.SetY(-offset);
        		rt.offsetMax = rt.offsetMax.SetY(offset);
        	}
        	else
        	{
                var offset = .5f * (containerSize.y * aspect - containerSize.x);
        		rt.offsetMin = rt.offsetMin.SetX(-offset);
        		rt.offsetMax = rt.offsetMax.SetX(offset);
        	}
		}

    }
}
