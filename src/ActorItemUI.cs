/*
 * Fills a mercenary portrait item from a PlayerActor. It shows or hides the captain and assist
 * markers, then sets the portrait sprite, the frame, the level text and the star row. Each part is
 * found by a path under this object's transform and skipped if it is missing. Calling it again on
 * the same object refills it, because the star copies made by an earlier call are removed first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 佣兵头像显示
/// </summary>
public class ActorItemUI : MonoBehaviour
{
    /* 填充佣兵信息 */
    public void SetActor(PlayerActor actor, bool assist, bool captain)
    {		
		Transform tmpTrans;

        // 队长
        tmpTrans = transform.Find("ImgCaptain");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(captain);
        }

        // 助战
        tmpTrans = transform.Find("LblAssitFighting");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(assist);
        }

        // 头像
        tmpTrans = transform.Find("ImgHero");
        if (tmpTrans != null)
        {
            tmpTrans.GetComponent<Image>().sprite = actor.LoadItemIconSprite();
        }

        // 头像外框
        tmpTrans = transform.Find("ImgFrame");
        if (tmpTrans != null)
        {
            UIUtility.FillFrame(actor, tmpTrans.GetComponent<Image>());
        }

        // 佣兵等级
        tmpTrans = transform.Find("ImgLevelBg/LblNumberLevel");
        if (tmpTrans != null)
        {
            tmpTrans.GetComponent<Text>().text = string.Format("{0}", actor.Level);
        }

        tmpTrans = transform.Find("GrpStar/ImgStar");
        if (tmpTrans != null)
        {
            // 星级
            tmpTrans.gameObject.SetActive(true);
            // The template star counts as the first one; Star - 1 copies are added. Copies left
            // from an earlier call on the same object are removed first.
            Transform starParent = tmpTrans.parent;
            for (int i = starParent.childCount - 1; i >= 0; --i)
            {
                Transform child = starParent.GetChild(i);
                // Copies are recognised by the "(Clone)" suffix that Instantiate gives a copy's
                // name; other children of the star group are kept.
                if (child != tmpTrans && child.name == tmpTrans.name + "(Clone)")
                {
                    // Destroy only takes effect at the end of the frame, so detaching first takes
                    // the old copy out of the star group at once.
                    child.SetParent(null);
                    GameObject.Destroy(child.gameObject);
                }
            }
            // Star 3 adds two copies, giving three stars with the template. Star 1 or less adds
            // none, and the active template still shows one star.
            for (int i = 1; i < actor.Star; ++i)
            {
                GameObject go = GameObject.Instantiate(tmpTrans.gameObject) as GameObject;
                go.transform.SetParent(tmpTrans.parent);
                // The copy's scale is reset to 1 after it is parented under the star group.
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
            }
        }
    }
}
