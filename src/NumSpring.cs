/*
 * Counts a Text label from one number to another. ShowEffect sets the start, target, step and
 * colour, starts a scale pulse, and schedules Counter on a repeating invoke that moves the value
 * one step per tick until it reaches the target. The tween is reset and disabled after each pulse
 * so the next call can enable it again.
 */
using UnityEngine.UI;
using UnityEngine;

public class NumSpring : MonoBehaviour
{
	public float m_fTargetTime = 2;//转完该数值所需时间
    int m_iOriValue;//原值
    int m_iTempValue;//每次值的增量
    int m_iLerpValue;//增量
    public int m_iTarValue;//最终值
    bool m_bIsNegative;//负值

    string m_LabColor = string.Empty;

	Text m_Lab;

    TweenScale Tscale;

    //显示所造成的效果
	public void ShowEffect (int lerpValue,int oriValue)
    {
        m_Lab = gameObject.GetComponent<Text>();

        if (m_Lab == null)
        {
            Log.E("this lable is null!");
            return;
        }

        // A running count is never restarted, so a call made before it ends is dropped and the
        // first target stays.
        if (IsInvoking("Counter"))
        {
            return;
        }

        Tscale = gameObject.GetComponent<TweenScale>();

        if (Tscale == null)
        {
            Tscale = gameObject.AddComponent<TweenScale>();
        }
        Tscale.enabled = true;

        SetTscale(Tscale);

        Tscale.onFinished = OnTsFinished;

        m_iOriValue = oriValue;
        // Example: lerpValue -100 from 500 gives target 400, a distance of 100, a step of 5 and 20
        // ticks of 0.1 seconds at the default time.
        m_iLerpValue = Mathf.Abs(lerpValue);
        m_iTarValue = oriValue + lerpValue;

        if (lerpValue >= 0)
        {
            // The colour tags are markup codes; the green or red prefix is written before each
            // shown value and closed by </color>.
            m_LabColor = "<color=#1DF427>";
            m_bIsNegative = false;
        }
        else
        {
            m_LabColor = "<color=#FF1A00>";
            m_bIsNegative = true;
        }

        m_iTempValue = Mathf.Max(1, m_iLerpValue / 20);

        if (m_iLerpValue > 2)
        {
            InvokeRepeating("Counter", 0, m_fTargetTime / 20);
        }
        else
        {
            // Distances of 0 to 2 use a fixed step of 2, so one tick reaches or passes the target
            // and Counter clamps to it; the interval is 2/20 = 0.1 seconds.
            m_iTempValue = 2;
            InvokeRepeating("Counter", 0, (float)m_iTempValue/20);
        }
	}

    //重复调用用于计数
    void Counter()
    {   
        m_iLerpValue -= m_iTempValue;

        if (m_iLerpValue <= 0)
        {
            m_iLerpValue = 0;
        }

        if (m_bIsNegative)
        {
            // Clamping to the target means a distance that is not a multiple of the step still
            // ends exactly on it: 45 with step 2 finishes after 23 ticks.
            m_iOriValue = m_iOriValue - m_iTempValue <= m_iTarValue ? m_iTarValue : m_iOriValue - m_iTempValue;
        }
        else
        {
            m_iOriValue = m_iOriValue + m_iTempValue <= m_iTarValue ? (m_iOriValue + m_iTempValue) : m_iTarValue;
        }

        m_Lab.text = string.Format("{0}{1}</color>", m_LabColor, m_iOriValue);

        if (m_iLerpValue == 0)
        {
            CancelInvoke("Counter");
        }
    }


    /// <summary>
    /// 动态设置数值变化效果的大小变化
    /// </summary>
    void SetTscale(TweenScale tscale)
    {
        tscale.style = Tweener.Style.Once;
        
        tscale.from = Vector3.one;

        tscale.to = Vector3.one * 1.2f;

        tscale.duration = 0.8f;

        // The curve rises to 0.8 at 0.4 and falls back to 0 at 0.8, so the label swells to about
        // 1.16 times its size and returns to 1.
        tscale.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(0.4f, 0.8f, 0f, 0f), new Keyframe(0.8f, 0f, 0f, 0f));
    }

    /// <summary>
    /// 为了节省一个组件占用，在Tween执行完后，复位并关闭节省出来的组件。
    /// </summary>
    void OnTsFinished()
    {
        Tscale.ResetToBeginning();

        Tscale.enabled = false;
    }
}
