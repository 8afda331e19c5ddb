/*
 * Wraps a dialog button press as a CoreEvent: the button ID rides in the event data and ButtonID
 * reads it back.
 */
using UnityEngine;

/// <summary>
/// 对话框事件，废弃
/// </summary>
class CoreDialogEvent : CoreEvent
{
    private int m_iPageId;

    public CoreDialogEvent(int pageId, int btnId)
        : base(CoreEventIDs.EID_DIALOG_EVENT, btnId)
    {
        m_iPageId = pageId;
    }

    public int PageID
    {
        get { return m_iPageId; }
    }

    public int ButtonID
    {
        get { return (int)Data; }
    }
}
