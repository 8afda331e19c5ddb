/*
 * A test UI page that loads one prefab and wires a toggle at a fixed path to a rotation tween.
 * FillContent registers the listener before calling Show. The toggle's on and off states then play
 * the first TweenRotation forward or in reverse. Two more handlers drive the same object through
 * Animator triggers or legacy Animation clips.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

#region Page Creator And Construction

public class UGUITestPage : UIBasePage
{
    private GameObject go;

    public static UIBasePage Creator()
    {
        // The page is a component added to UIManager's own GameObject, not to a new object.
        var page = UIManager.Instance.gameObject.AddComponent<UGUITestPage>();

        page.PageID = UIPageIDs.PAGE_ID_TEST;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        // Both entry and exit animations are set to ANIM_NO, so the page appears and disappears
        // without transition.
        page.PageAnimInType = UIBasePage.ANIM_NO;
        page.PageAnimOutType = UIBasePage.ANIM_NO;

        page.StrAssetBundle = new string[] { "ui/test:UGUITestUI.prefab" };

        return page;
    }
    #endregion

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
    }

    public override void FillContent()
    {
        base.FillContent();
        UI_MainTitleUIScreen();
        Show();
    }

    private void UI_MainTitleUIScreen()
    {
        // FindElementGo resolves a full path from the page root, so renaming any node along this
        // path breaks the lookup.
        GameObject go = FindElementGo("UGUITestUI/MainTitleUIScreen/GrpBottom/TogLuoPan");
        Toggle toggle = go.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(OnTogTween);
    }

    private void OnTogTween(bool isOn)
    {
        Debug.Log("Toggle is OnTween");
        GameObject go = FindElementGo("UGUITestUI/MainTitleUIScreen/GrpBottom/TogLuoPan");
        // Only the first TweenRotation is used, so the object must carry at least one, or tr[0]
        // throws.
        TweenRotation[] tr = go.GetComponents<TweenRotation>();
        if(isOn)
        {
            tr[0].PlayForward();
            tr[0].ResetToBeginning();
        }
        else
        {
            tr[0].PlayReverse();
            tr[0].ResetToBeginning();
        }
    }

    private void OnTogAnimation(bool isON)
    {
        Debug.Log("Toggle is OnAnimaton");
        GameObject go = FindElementGo("UGUITestUI/MainTitleUIScreen/GrpBottom/TogLuoPan");
        Animator ani = go.GetComponent<Animator>();
        if (isON)
        {
            // The "show" and "hide" trigger names must match the parameters defined on the
            // object's Animator controller.
            ani.SetTrigger("show");
        } else
        {
            ani.SetTrigger("hide");
        }   
    }

    private void OnTogOnlyAnimation(bool isON)
    {
        Debug.Log("Toggle is OnOnlyAnimaton");
        GameObject go = FindElementGo("UGUITestUI/MainTitleUIScreen/GrpBottom/TogLuoPan");
        Animation ani = go.GetComponent<Animation>();
        if (isON)
        {
            // PlayQueued waits for the current clip to finish, while Play in the else branch
            // starts the reverse clip at once.
            ani.PlayQueued("AnmRotation");
        } else
        {
            ani.Play("AnmRotation_reverse");
        }
    }
}
