/*
 * Builds a rich-text chat line from Inspector-set colors. GenerateChatText picks a name color and
 * a content color, ConvertColor turns each into an #RRGGBBAA hex string, and both colors wrap the
 * sender and the content in color tags. The name color depends on who sent the message, checked
 * against the local player and their guild. The content color depends only on chatType.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatColorConfig : MonoBehaviour
{
    [Header("自己的名字颜色")]
    public Color selfNameColor;
    [Header("自己的内容颜色")]
    public Color selfContentColor;
    [Header("公会成员名字颜色")]
    public Color alliMemberNameColor;
    [Header("公会成员内容颜色")]
    public Color alliMemberContentColor;
    [Header("私聊名字颜色")]
    public Color privateNameColor;
    [Header("私聊内容颜色")]
    public Color privateContentColor;
    [Header("其他名字颜色")]
    public Color otherNameColor;
    [Header("其他内容颜色")]
    public Color otherContentColor;

    public string GenerateChatText(int playerId, string sender, string content, int chatType)
    {
        bool isSelf = playerId == GameMgr.Instance.LocalPlayerInfo.ID;
        bool isGuildMate = GameMgr.Instance.LocalPlayerInfo.GuildMgr != null
            && GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem != null
            && GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.GetMember(playerId) != null;
        Color nameColor = Color.white;
        Color contentColor = Color.white;
        // Precedence matters: the local player outranks guild membership, and guild membership
        // outranks chatType, so a guild mate's chatType 3 message still gets the guild name color.
        if (isSelf)
        {
            nameColor = selfNameColor;
        }
        else if (isGuildMate)
        {
            nameColor = alliMemberNameColor;
        }
        else if (chatType == 3)
        {
            nameColor = privateNameColor;
        }
        else if (chatType == 2)
        {
            nameColor = alliMemberNameColor;
        }
        else
        {
            nameColor = otherNameColor;
        }

        if (chatType == 3)
        {
            contentColor = privateContentColor;
        }
        else if (chatType == 2)
        {
            contentColor = alliMemberContentColor;
        }
        else
        {
            contentColor = otherContentColor;
        }

        return string.Format("<color={0}>{1}:</color><color={2}>{3}</color>", ConvertColor(nameColor), sender, ConvertColor(contentColor), content);
    }

    private string ConvertColor(Color color)
    {
        // Each channel is scaled to 0–255 and rounded, so Color(1, 0.2, 0, 1) gives #FF3300FF.
        return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", Mathf.RoundToInt(color.r * 255f), Mathf.RoundToInt(color.g * 255f), Mathf.RoundToInt(color.b * 255f), Mathf.RoundToInt(color.a * 255f));
    }
}
