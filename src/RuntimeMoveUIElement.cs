using UnityEngine;

/// <summary>
/// 运行时移动type的componenet 比如游戏中UI表现需要动态的漂移效果
/// 
/// 该 脚本 最好挂在 UI的 root 节点上 然后通过 外部设置start 和 end这样
/// 来设置他的起始位置和终止位置 如果不设置start 和 end 那么该组件
/// 是不会起作用的 
/// </summary>

public class RuntimeMoveUIElement : MonoBehaviour
{

    public Vector3 start;
    public Vector3 end;
    //move使用的时间 通过外部进行设定 move的时间必须大于0 可以理解为秒
    public float time;
    //启动move效果的延迟时间 time必须大于0 可以理解为秒
    public float delayStartTime;
    //相当于一个计时器 用来 设置 效果
    private float curTime;

    // Update is called once per frame
    void Update()
    {
        // If time is 0 or less, nothing moves, and this also keeps the division below from being
        // by zero.
        if (time > 0)
        {
            curTime += Time.deltaTime;
            if (curTime > delayStartTime)
            {
                RectTransform rt = transform as RectTransform;
                // For example, with delay 0.5, time 2 and curTime 1.5, the element sits halfway;
                // Clamp01 holds it at end after that.
                rt.anchoredPosition3D = start + (end - start) * Mathf.Clamp01((curTime - delayStartTime) / time);
                if (curTime >= (time + delayStartTime))
                    enabled = false;
            }
        }
    }

    /// <summary>
    /// Any disable snaps to end, including the self-disable when the move finishes.
    /// </summary>
    void OnDisable()
    {
        RectTransform rt = transform as RectTransform;
        rt.anchoredPosition3D = end;
    }

    /// <summary>
    /// Only rewinds the timer; the component must be enabled again to replay. Unity also calls
    /// Reset in the editor.
    /// </summary>
    public void Reset()
    {
        curTime = 0;
    }

    public void Stop()
    {
        curTime = time + delayStartTime;
        RectTransform rt = transform as RectTransform;
        rt.anchoredPosition3D = end;
        enabled = false;
    }
}
