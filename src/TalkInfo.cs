/*
 * Turns a dialog table into an ordered array of TalkInfo lines, one per table item, each with
 * speaker, text, side, expression and a parsed event object. GetDialog is the entry point, and
 * UIDialogController plays the array in order.
 */
using UnityEngine;

public class TalkInfo
{
    public int dialogid;
    public int seqid;

    public int roleid;                      // 角色id
    public string talkTitle;            // 角色名
    public string talkContent;          // 说话内容
    public int talkSide;					// 说话方(0:左, 1:右)
    public int expression;					// 表情
    public JSONObject talkEvent;            // 事件

    public TalkInfo(int dialogid, int seqid, DialogTable.stDialogItem info)
    {
        this.dialogid = dialogid;
        this.seqid = seqid;

        roleid = info.RoleID;
        talkTitle = info.Title;
        talkContent = info.Content;
        talkSide = info.Side;
        expression = info.Expression;

        // The Event string is parsed once here so the controller can query keys such as music,
        // sound and bg directly.
        talkEvent = new JSONObject(info.Event, -2, false, false);
    }

    /// <summary>
    /// 获取对话
    /// </summary>
    public static TalkInfo[] GetDialog(int id)
    {
        DialogTable dialog = DataTableMgr.Instance.GetDialogTable(id);
        if (dialog == null)
        {
            return null;
        }

        // The array index doubles as seqid. A missing table returns null, not an empty array, and
        // the controller treats null as a failed start.
        TalkInfo[] firstDialog = new TalkInfo[dialog.Items.Count];
        for (int i = 0; i < dialog.Items.Count; i++)
        {
            firstDialog[i] = new TalkInfo(id, i, dialog.Items[i]);
        }

        return firstDialog;
    }
}
