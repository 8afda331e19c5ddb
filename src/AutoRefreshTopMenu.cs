/*
 * Binds a top menu object to a page, which fills and initialises it and closes on its back button,
 * and refills it on each UPDATE_MENU event until the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoRefreshTopMenu : MonoBehaviour {

    private UIBasePage belongPage;

    public void Init(UIBasePage page)
    {
        // The old listener is removed first, so calling Init again never registers OnRefresh
        // twice.
        if (belongPage != null)
        {
            EventMgr.Instance.RemoveEventListener((int)EventUIHandle.UPDATE_MENU, OnRefresh);
        }

        belongPage = page;

        if (belongPage != null)
        {
            EventMgr.Instance.AddEventListener((int)EventUIHandle.UPDATE_MENU, OnRefresh);
            
            //fill baseElement
            belongPage.SetButtonEventListener(UIUtility.GetComponentByPath<Button>(transform, "BtnBack", false), delegate()
            {
                belongPage.Close();
            });

            belongPage.FillMenu(this.gameObject);
            belongPage.InitMenu(this.gameObject);
        }
    }

    private void OnRefresh(CoreEvent ev)
    {
        if (belongPage != null)
        {
            belongPage.FillMenu(this.gameObject);
        }
    }

    private void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener((int)EventUIHandle.UPDATE_MENU, OnRefresh);
    }
}
