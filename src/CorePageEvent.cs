/// <summary>
/// 页面事件
/// </summary>
public class CorePageEvent : CoreEvent
{
    /// <summary>
    /// 页ID, 在页面编辑器中设置的ID。需要获得此页在active的情况下返回Page ID
    /// </summary>
    private int m_iPageId = 0;
    public int PageID { get { return m_iPageId; } set { m_iPageId = value; } }
    /// <summary>
    /// 此页唯一ID，在任意时刻创建此页面id均不相同
    /// </summary>
    private int m_iPageUniqueId = 0;
    /// <summary>
    /// 此页唯一ID，在任意时刻创建此页面id均不同
    /// </summary>
    [NoToLua]
    public int PageUniqueID { get { return m_iPageUniqueId; } set { m_iPageUniqueId = value; } }
    /// <summary>
    ///  页池 类型: UIPageType
    /// </summary>
    private int m_iPageType = 0;
    [NoToLua]
    /// <summary>
    /// 此页映射的类型
    /// </summary>
    public int PageType
    {
        get
        {
            return m_iPageType;
        }
        set
        {
            m_iPageType = value;
        }
    }
    /// <summary>
    /// 页面开启
    /// </summary>
    public bool IsPageOpened
    {
        get
        {
            // Open is stored in Data as the integer 1 and closed as 0. A null Data counts as not
            // opened.
            return (m_Data != null && (int)m_Data == 1);
        }
    }
    /// <summary>
    /// 事件自定义数据, 由C#返回给Lua的数据，Lua不得缓存此值
    /// </summary>
    private JSONObject m_EventData = null;
    [NoToLua]
    public JSONObject EventData { get { return m_EventData; } set { m_EventData = value; } }
    /// <summary>
    /// 事件自定义数值
    /// </summary>
    [NoToLua]
    public int EventValue { get { return (int)m_Data; } set { m_Data = value; } }

    //构造函数
    public CorePageEvent() : base(CoreEventIDs.EID_PAGE_EVENT, 0) { }
    /// <summary>
    /// OpenOrClose is stored as 1 or 0 in the base Data field, which is what IsPageOpened reads.
    /// </summary>
    public CorePageEvent(int pageId, int uniqueId, bool OpenOrClose)
        : base(CoreEventIDs.EID_PAGE_EVENT, 0)
    {
        m_iPageId = pageId;
        m_iPageUniqueId = uniqueId;
        //开启或者关闭
        m_Data = OpenOrClose ? 1 : 0;
    }
}
