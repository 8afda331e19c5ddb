using UnityEngine;

/// <summary>
/// 跟随轨迹运动
/// </summary>
public class TPathView : MonoBehaviour
{
    public TPath path;
    public bool reset;
    private float mPathLength = 0f;     //移动的长度

    public float speed = 10f;           //速度
    void Start()
    {
    }

    void Update()
    {
        if (path != null && path.Valid)
        {
            TWayPoint.TWayPointItem frame = path.GetFrameByLength(mPathLength);          //给定长度, 获取该长度上的全局位置和朝向
            transform.localPosition = frame.position;       //赋值给要运动的物体
            transform.forward = frame.forward;
            // Advances by the elapsed frame time each rendered frame, so speed is independent of frame rate;
            // the distance keeps growing past the end, where the position stays clamped.
            mPathLength += speed * Time.deltaTime;
        }

        // Setting reset in the inspector restarts the movement from the path start.
        if (reset)      //重新获取曲线
        {
            reset = false;
            mPathLength = 0f;           //播放的长度清零
        }
    }
}
