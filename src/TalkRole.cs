/*
 * Drives a dialog role prefab: it shows one expression overlay under imgHalfBody/expressions and
 * toggles the imgHalfBody/talk child while the role speaks. Setting Expression refreshes the
 * overlay only when the value changes. The controller sets Expression before calling DoTalk,
 * because DoTalk reads it to decide whether the talk child is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkRole : MonoBehaviour 
{
    public Sprite icon;         // 默认的头像
    public Sprite[] multiIcon;  // 多表情时的头像, multiIcon[0]=expression1, ......

    private int expression = 0; // 角色表情

    /// <summary>
    /// 角色表情
    /// </summary>
    public int Expression
    {
        get { return expression; }

        set 
        {
            // A fresh role starts at 0, so setting 0 first does not run ApplyCurrentExpression and
            // leaves the overlay as the prefab had it.
            if (expression != value)
            {
                expression = value;
                ApplyCurrentExpression();
            }
        }
    }

    /// <summary>
    /// 刷新表情
    /// </summary>
    private void ApplyCurrentExpression()
    {
        Transform expressions = transform.Find("imgHalfBody/expressions");
        if (expressions == null)
        {
            return;
        }

        // 0 means no expression, so the whole overlay group is hidden.
        if (expression == 0)
        {
            expressions.gameObject.SetActive(false);
            return;
        }

        expressions.gameObject.SetActive(true);
        for (int i = 0; i < expressions.childCount; i++)
        {
            expressions.GetChild(i).gameObject.SetActive(false);
        }

        // Children are matched by name against the number; expression 3 shows the child named "3".
        // If there is no such child, every overlay stays hidden.
        Transform current = expressions.Find(expression.ToString());
        if (current != null)
        {
            current.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 开始说话
    /// </summary>
    public void DoTalk()
    {
        // 如果指定了表情, 就不播动态说话动画
        if (expression > 0)
        {
            StopTalk();
            return;
        }

        Transform talk = transform.Find("imgHalfBody/talk");
        if (talk != null)
        {
            talk.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 停止说话
    /// </summary>
    public void StopTalk()
    {
        Transform talk = transform.Find("imgHalfBody/talk");
        if (talk != null)
        {
            talk.gameObject.SetActive(false);
        }
    }
}
