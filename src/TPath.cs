/*
 * Builds a path from TWayPoint components under this object and answers position and direction
 * queries by distance along it. BuildPath gives each point a segment Length and a cumulative
 * LineLength; runs of points joined by Curve outputs go to ProcessWave, which samples a
 * Catmull-Rom curve through them. The query methods first check Valid and call BuildPath, turn
 * time into a target distance, and search from the end for the last point reached. The build runs
 * once until Reset clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// TPath脚本，只需挂在Root挂节点下：根节点的子节点必须是[TWayPoint]，事例：videoplane
/// </summary>
[ExecuteInEditMode]
public class TPath : MonoBehaviour
{
    #region 变量

    /// <summary>
    /// Start fills this from all TWayPoint descendants, or Valid fills it from direct children when
    /// it is empty; its order is the path order.
    /// </summary>
    private TWayPoint[] mWayPoints;     //TWayPoint节点组

    /// <summary>
    /// Once set, queries reuse the stored lengths and samples, so moved waypoints take effect only
    /// after Reset.
    /// </summary>
    private bool mbBuilt = false;

    [NoToLua]
    public bool Valid
    {
        // This getter also fills mWayPoints from direct children that have a TWayPoint whenever
        // the array is null or empty; one point alone counts as invalid.
        get
        {
            if (mWayPoints == null || mWayPoints.Length == 0)
            {
                List<TWayPoint> list = new List<TWayPoint>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    TWayPoint p = transform.GetChild(i).GetComponent<TWayPoint>();
                    if (p != null)
                        list.Add(p);
                }
                mWayPoints = list.ToArray();
            }
            return mWayPoints != null && mWayPoints.Length > 1;
        }
    }

    #endregion

    #region Public Methods==================

    /// <summary>
    /// Rebuilds lengths and curve samples from the waypoints' current local positions; does nothing
    /// with fewer than two points.
    /// </summary>
    [NoToLua]
    public void Reset()                 //重新计算贝塞尔曲线
    {
        if (Valid)
        {
            mbBuilt = false;
            BuildPath();
        }
    }

    /// <summary>
    /// Example: points (0,0,0), (4,0,0) and (4,6,0) joined by lines have LineLengths 0, 4 and 10;
    /// time 0.7 gives distance 7, j is 1, t = (7 - 4) / 6 = 0.5, and the result is (4,3,0) plus
    /// this path's localPosition.
    /// </summary>
    public Vector3 GetPosition(float time)          //返回运动物体的世界坐标位置，给定时间
    {
        if (!Valid)
            return Vector3.zero;
        BuildPath();

        time = Mathf.Clamp01(time);
        int lastIndex = mWayPoints.Length - 1;
        float totalLength = mWayPoints[lastIndex].LineLength;        //取得最后一个节点的曲线长度
        float targetLength = time * totalLength;       //长度占比   
        float offset = 0f;
        float t = 0f;
        Vector3 result = Vector3.zero;

        for (int j = lastIndex; j >= 0; j--)          
        {
            if (targetLength >= mWayPoints[j].LineLength)           //当长度占比大于等于当前路点组中曲线长度时，开始运算
            {
                if (j == lastIndex)           //如果j索引是最后一个路点组时，返回该路点的坐标加上路径的偏移量
                {
                    return mWayPoints[lastIndex].transform.localPosition + transform.localPosition;
                }
                if (mWayPoints[j].outType == TWayPoint.TWayPointType.Line && j < lastIndex)       //如果当前路点的输出类型是Line，并且j索引不是最后一个，执行AI路点
                {
                    offset = targetLength - mWayPoints[j].LineLength;       //曲线长度减去已经运动的曲线长度，得到还需运动的曲线长度
                    t = offset / mWayPoints[j + 1].Length;          //曲线长度/总曲线长度=目标位置距离比，目的是求的一个插值
                    result = Vector3.Lerp(mWayPoints[j].transform.localPosition, mWayPoints[j + 1].transform.localPosition, t);     //根据插值获得运动的中间坐标
                    return result + transform.localPosition;            //返回路径偏移量 + 中间坐标
                }
                if (mWayPoints[j].outType == TWayPoint.TWayPointType.Curve && (j < lastIndex))        //如果当前路点的输出类型是曲线类型，并且j索引不是最后一个，执行贝塞尔曲线路点
                {
                    // Walks back to the first point of the curve run; after j++ that point's
                    // successor holds the run's shared samples, whose lineLength values count from
                    // the path start.
                    while (j >= 0 && mWayPoints[j].outType == TWayPoint.TWayPointType.Curve)    //直到j==0 并且路点的输出类型不是曲线类型就跳出
                    {
                        j--;
                    }
                    j++;    //表示只要TWayPoint间输出的是贝塞尔曲线，就累计计算
                    //获取曲线数组
                    TWayPoint.TWayPointItem[] points = mWayPoints[j + 1].WayPoints;
                    lastIndex = points.Length - 1;
                    for (int k = lastIndex; k >= 0; k--)
                    {
                        if (targetLength >= points[k].lineLength)
                        {
                            if (k == lastIndex)
                            {
                                return points[lastIndex].position + transform.localPosition;
                            }
                            offset = targetLength - points[k].lineLength;
                            t = offset / points[k + 1].length;
                            result = Vector3.Lerp(points[k].position, points[k + 1].position, t);
                            return result + transform.localPosition;
                        }
                    }
                }
            }
        }
        return Vector3.zero;
    }
    /// <summary>
    /// Example: distance 25 on a path 10 long gives time 2.5, which GetPosition clamps to the end
    /// point; a negative distance gives the start.
    /// </summary>
    [NoToLua]
    public Vector3 GetPositionByLength(float Length)       //返回运动物体的世界坐标位置， 给定长度
    {
        if (!Valid)
            return Vector3.zero;
        BuildPath();

        int lastIndex = mWayPoints.Length - 1;
        float totalLength = mWayPoints[lastIndex].LineLength;
        float time = Length / totalLength;
        return GetPosition(time);
    }

    /// <summary>
    /// Same search as GetPosition, but returns the unit direction of the segment holding the
    /// distance, or Vector3.up when the path is invalid or nothing matches.
    /// </summary>
    [NoToLua]
    public Vector3 GetForward(float time)               //返回运动物体的世界坐标的朝向，给定时间
    {
        if (!Valid)
            return Vector3.up;
        BuildPath();

        time = Mathf.Clamp01(time);
        int lastIndex = mWayPoints.Length - 1;
        float totalLength = mWayPoints[lastIndex].LineLength;
        float targetLength = time * totalLength;
        float offset = 0f;
        float t = 0f;
        Vector3 vector = Vector3.zero;
        for (int j = lastIndex; j >= 0; j--)
        {
            if (targetLength >= mWayPoints[j].LineLength)
            {
                if (j == lastIndex)
                {
                    // At the end, direction comes from the incoming segment: from the previous
                    // waypoint after a straight segment, otherwise from the last two stored curve
                    // samples.
                    if (mWayPoints[j].inType == TWayPoint.TWayPointType.Line)
                    {
                        vector = mWayPoints[j].transform.localPosition - mWayPoints[j - 1].transform.localPosition;
                        return vector.normalized;
                    }
                    TWayPoint.TWayPointItem[] points = mWayPoints[j].WayPoints;
                    lastIndex = points.Length - 1;
                    vector = points[lastIndex].position - points[lastIndex - 1].position;
                    return vector.normalized;
                }
                if (mWayPoints[j].outType == TWayPoint.TWayPointType.Line)
                {
                    vector = mWayPoints[j + 1].transform.localPosition - mWayPoints[j].transform.localPosition;
                    return vector.normalized;
                }
                if (mWayPoints[j].outType == TWayPoint.TWayPointType.Curve)
                {
                    while (j >= 0 && mWayPoints[j].outType == TWayPoint.TWayPointType.Curve)
                    {
                        j--;
                    }
                    j++;
                    TWayPoint.TWayPointItem[] samples = mWayPoints[j + 1].WayPoints;
                    lastIndex = samples.Length - 1;
                    for (int k = lastIndex; k >= 0; k--)
                    {
                        if (targetLength >= samples[k].lineLength)
                        {
                            if (k == lastIndex)
                            {
                                vector = samples[k].position - samples[k - 1].position;
                                return vector.normalized;
                            }
                            offset = targetLength - samples[k].lineLength;
                            t = offset / samples[k + 1].length;
                            // Direction is the chord between the two samples around the distance,
                            // so it changes in steps from sample to sample.
                            vector = samples[k + 1].position - samples[k].position;
                            return vector.normalized;
                        }
                    }
                }
            }
        }
        return Vector3.up;
    }
    [NoToLua]
    public Vector3 GetForwardByLength(float Length)               //返回运动物体的世界坐标的朝向，给定长度
    {
        if (!Valid)
            return Vector3.zero;
        BuildPath();

        int lastIndex = mWayPoints.Length - 1;
        float totalLength = mWayPoints[lastIndex].LineLength;
        float time = Length / totalLength;
        return GetForward(time);
    }

    /// <summary>
    /// Does the position and direction search in one pass; the length fields of the returned item
    /// stay zero.
    /// </summary>
    [NoToLua]
    public TWayPoint.TWayPointItem GetFrame(float time)         //返回运动物体的世界坐标位置和朝向，给定时间
    {
        if (!Valid)
        {
            return default(TWayPoint.TWayPointItem);
        }
        BuildPath();

        time = Mathf.Clamp01(time);
        int lastIndex = mWayPoints.Length - 1;
        float totalLength = mWayPoints[lastIndex].LineLength;
        float targetLength = time * totalLength;
        float offset = 0f;
        float t = 0f;
        TWayPoint.TWayPointItem result = default(TWayPoint.TWayPointItem);

        for (int j = lastIndex; j >= 0; j--)
        {
            if (targetLength >= mWayPoints[j].LineLength)
            {
                if (j == lastIndex)       //获取最后节点的坐标和朝向
                {
                    Vector3 direction;
                    if (mWayPoints[j].inType == TWayPoint.TWayPointType.Line)
                    {
                        direction = mWayPoints[j].transform.localPosition - mWayPoints[j - 1].transform.localPosition;
                        result.forward = direction.normalized;
                        result.position = mWayPoints[j].transform.localPosition + transform.localPosition;
                        return result;
                    }
                    TWayPoint.TWayPointItem[] points = mWayPoints[j].WayPoints;
                    lastIndex = points.Length - 1;
                    direction = points[lastIndex].position - points[lastIndex - 1].position;
                    result.forward = direction.normalized;
                    result.position = points[lastIndex].position + transform.localPosition;
                    return result;
                }
                if (mWayPoints[j].outType == TWayPoint.TWayPointType.Line && (j < lastIndex))
                {
                    offset = targetLength - mWayPoints[j].LineLength;
                    t = offset / mWayPoints[j + 1].Length;
                    Vector3 direction = mWayPoints[j + 1].transform.localPosition - mWayPoints[j].transform.localPosition;
                    result.forward = direction.normalized;
                    result.position = Vector3.Lerp(mWayPoints[j].transform.localPosition, mWayPoints[j + 1].transform.localPosition, t) + transform.localPosition;
                    return result;
                }
                if (mWayPoints[j].outType == TWayPoint.TWayPointType.Curve && (j < lastIndex))
                {
                    while (j >= 0 && mWayPoints[j].outType == TWayPoint.TWayPointType.Curve)
                    {
                        j--;
                    }
                    j++;
                    TWayPoint.TWayPointItem[] samples = mWayPoints[j + 1].WayPoints;
                    lastIndex = samples.Length - 1;
                    for (int k = lastIndex; k >= 0; k--)
                    {
                        if (targetLength >= samples[k].lineLength)
                        {
                            if (k == lastIndex)
                            {
                                Vector3 direction = samples[k].position - samples[k - 1].position;
                                result.forward = direction.normalized;
                                result.position = samples[k].position + transform.localPosition;
                                return result;
                            }
                            offset = targetLength - samples[k].lineLength;
                            t = offset / samples[k + 1].length;
                            result.forward = (samples[k + 1].position - samples[k].position).normalized;
                            result.position = Vector3.Lerp(samples[k].position, samples[k + 1].position, t) + transform.localPosition;
                            return result;
                        }
                    }
                }
            }
        }
        return default(TWayPoint.TWayPointItem);
    }
    /// <summary>
    /// A distance that keeps growing past the total length keeps returning the end frame, because
    /// GetFrame clamps the time.
    /// </summary>
    [NoToLua]
    public TWayPoint.TWayPointItem GetFrameByLength(float Length)       //返回运动物体的世界坐标位置和朝向，给定长度
    {
        if (!Valid)
        {
            return default(TWayPoint.TWayPointItem);
        }
        BuildPath();

        int lastIndex = mWayPoints.Length - 1;
        float totalLength = mWayPoints[lastIndex].LineLength;
        float time = Length / totalLength;
        return GetFrame(time);
    }
    #endregion

    #region 私有方法========================

    /// <summary>
    /// In play mode the path hides itself and serves only as data; in edit mode it stays active so
    /// gizmos keep drawing.
    /// </summary>
    void Start()
    {
        if (Application.isPlaying)
            gameObject.SetActive(false);            //轨迹本身自动关闭
        mWayPoints = GetComponentsInChildren<TWayPoint>();      //获取当前物体下所有TWayPoint类
        if (mWayPoints != null && mWayPoints.Length > 1)
        {
            BuildPath();
        }
    }

    /// <summary>
    /// Example with out types Line, Curve, Curve, Line and a fifth point: at i = 1 the inner loop
    /// stops at 3 and draws point 3's samples, then i-- lets the for loop go on at 3 and draw the
    /// line from 3 to 4.
    /// </summary>
    void OnDrawGizmos()         //制作轨迹，供编辑器调整运动的最终位置和朝向, 主要实现Line类型
    {
        if (Valid)
        {
            Gizmos.color = Color.red;
            for (int i = 0; i < mWayPoints.Length; i++)
            {
                if (mWayPoints[i].outType == TWayPoint.TWayPointType.Line && (i < mWayPoints.Length - 1))       //如果当前物体的outType是Line，并且不是最后一个
                {
                    Gizmos.DrawLine(mWayPoints[i].transform.position, mWayPoints[i + 1].transform.position);        //直线的起始位置连接下一个节点的起始位置
                }
                else if (mWayPoints[i].outType == TWayPoint.TWayPointType.Curve)           //Curve类型的实现
                {
                    i++;
                    while (i < mWayPoints.Length && mWayPoints[i].inType == TWayPoint.TWayPointType.Curve && mWayPoints[i].outType == TWayPoint.TWayPointType.Curve)
                        i++;                                                            //按路点的输入和输出都是Curve进行索引
                    if (i <= mWayPoints.Length)
                    {
                        TWayPoint.TWayPointItem[] points = null;
                        // When the curve run reaches the last waypoint, the index has passed the
                        // array, so the samples are read from the last point.
                        if (i == mWayPoints.Length)
                        {
                            points = mWayPoints[i - 1].WayPoints;
                        }
                        else
                        {
                            points = mWayPoints[i].WayPoints;                           //获取当前TWayPoint的TWayPointItem数组
                        }
                        for (int j = 0; points != null && j < points.Length - 1; j++)
                        {
                            Gizmos.DrawLine(transform.localPosition + points[j].position, transform.localPosition + points[j + 1].position);       //按照贝塞尔曲线的start位置连续连接
                        }
                    }
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// Needs at least two waypoints, which Valid or the count check in Start ensure. Example with
    /// out types Line, Curve, Curve, Line and a fifth point: point 1 gets its distance from point
    /// 0, points 1 to 3 are collected and sampled when point 3's Line output is seen, and point 4
    /// continues from the curve's end length.
    /// </summary>
    void BuildPath()
    {
        if (mbBuilt)            //如果Buildpath成功后返回
        {
            return;
        }
        TWayPoint wayPoint = mWayPoints[0];
        wayPoint.inType = TWayPoint.TWayPointType.Unknown;
        if (wayPoint.outType == TWayPoint.TWayPointType.Unknown)
        {
            wayPoint.outType = TWayPoint.TWayPointType.Line;
        }
        wayPoint.Length = 0f;
        wayPoint.LineLength = 0f;
        List<TWayPoint> list = null;
        float pathLength = 0f;
        for (int i = 1; i < mWayPoints.Length; i++)
        {
            TWayPoint nextPoint = mWayPoints[i];
            if (wayPoint.outType == TWayPoint.TWayPointType.Unknown)
            {
                wayPoint.outType = TWayPoint.TWayPointType.Line;
            }
            if (wayPoint.outType == TWayPoint.TWayPointType.Line)
            {
                if (list != null)
                {
                    // The pending curve ends at the current point, so it is sampled before this
                    // straight segment adds to pathLength.
                    ProcessWave(list, ref pathLength);
                    list.Clear();
                    list = null;
                }
                nextPoint.inType = TWayPoint.TWayPointType.Line;
                nextPoint.Length = (nextPoint.transform.localPosition - wayPoint.transform.localPosition).magnitude;
                pathLength += nextPoint.Length;
                nextPoint.LineLength = pathLength;
                wayPoint = nextPoint;
            }
            else if (wayPoint.outType == TWayPoint.TWayPointType.Curve)     //从上一个路点的输出和这一个路点的输出都是曲线
            {
                nextPoint.inType = TWayPoint.TWayPointType.Curve;
                if (list == null)
                {
                    list = new List<TWayPoint>();       //创建一个TWayPoint类型的列表
                    list.Add(wayPoint);                 //添加当前路点类
                }
                list.Add(nextPoint);                    //添加下一个路点类
                wayPoint = nextPoint;                   //对nextPoint重新赋值，以便for循环中 判断下一个路点的输入情况
            }
        }
        // A curve that runs to the final waypoint had no Line output to close it inside the loop,
        // so it is sampled here.
        if (list != null)
        {
            ProcessWave(list, ref pathLength);
        }
        mbBuilt = true;
    }

    /// <summary>
    /// lineLength comes in as the distance at the run's first point and leaves increased by the
    /// curve's sampled length; each sample after the first records its step direction, step length
    /// and distance from the path start.
    /// </summary>
    void ProcessWave(List<TWayPoint> points, ref float lineLength)          //计算贝塞尔路径点
    {
        TWayPoint wayPointGroup = points[0];
        // Rounds to the nearest whole count: a duration of 1 gives 1 / 0.0166667 ≈ 59.9999, plus
        // 0.5, truncated to 60 segments.
        int segments = (int)(wayPointGroup.duration / 0.0166667f + 0.5f);        //时间段
        Vector3[] pc = new Vector3[points.Count];
        for (int i = 0; i < points.Count; i++)
        {
            pc[i] = points[i].transform.localPosition;
        }

        IEnumerable<Vector3> enumerator = Interpolate.NewCatmullRom(pc, segments, false);
        List<TWayPoint.TWayPointItem> list = new List<TWayPoint.TWayPointItem>();
        TWayPoint.TWayPointItem waypointItem = default(TWayPoint.TWayPointItem);
        IEnumerator<Vector3> iterator = enumerator.GetEnumerator();
        iterator.MoveNext();
        {
            waypointItem.position = iterator.Current;
            list.Add(waypointItem);
        }
        Vector3 prevPosition = waypointItem.position;
        float runLength = 0f;
        while (iterator.MoveNext())       //如果还有可以用
        {
            waypointItem = default(TWayPoint.TWayPointItem);
            waypointItem.position = iterator.Current;
            Vector3 position = waypointItem.position;
            Vector3 step = position - prevPosition;            //位置 = 终点 - 起点
            waypointItem.forward = step.normalized;      //路点朝向 = 位置（终点 - 起点）单位化
            waypointItem.length = (position - prevPosition).magnitude;        //路点程度 = 路点方向的长度
            runLength += waypointItem.length;
            waypointItem.lineLength = lineLength + runLength;
            prevPosition = position;
            list.Add(waypointItem);
        }
        lineLength += runLength;
        {
            TWayPoint.TWayPointItem[] samples = list.ToArray();
            // Every point after the first shares one sample array and the run's end distance,
            // while the first keeps its own incoming values; GetPosition reads the samples from
            // the point after a run's start.
            for (int i = 1; i < points.Count; i++)
            {
                points[i].LineLength = lineLength;
                points[i].Length = runLength;
                points[i].WayPoints = samples;
            }
        }
        pc = null;
    }
    #endregion
}
