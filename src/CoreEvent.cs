public partial class CoreEvent
{

    public delegate void EventCallback(CoreEvent e);

    protected int m_EventType;
    protected object m_Data;

    /// <summary>
    /// Stores the payload as given, so Data returns this object itself.
    /// </summary>
    public CoreEvent(int type, object data)
    {
            coreEventDLL(type, data);
    }

    /// <summary>
    /// Several payloads travel together as one object[] in Data, in the order given.
    /// </summary>
    public CoreEvent(int type, params object[] data)
    {
        coreEventDLL(type, data);
    }

    public int EventType
    {
        get
        {
            return m_EventType;
        }
    }

    /// <summary>
    /// Same value as EventType under another name.
    /// </summary>
    public int EventID
    {
        get
        {
            return m_EventType;
        }
    }

    public object Data
    {
        get
        {
            return m_Data;
        }
    }

    /// <summary>
    /// Clears only the payload; the event type stays readable afterwards.
    /// </summary>
    public virtual void Dispose()
    {
        m_Data = null;
    }

    /// <summary>
    /// Shared setter used by both constructors.
    /// </summary>
    void coreEventDLL(int type, object data)
    {
        m_EventType = type;
        m_Data = data;
    }

   
	
}
