/*
 * Base for panel wrappers. It holds a root GameObject, looks up children and their components by
 * relative path under that root, and registers click callbacks on Buttons or, through
 * UIEventTriggerListener, on any object. Dispose drops the root reference and marks the panel
 * disposed; after that, the finders that take only a name return null or default.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIBasePanel
{
    public delegate void ButtonListener(Button btn);  //按钮事件带参数 防止直接使用button组件添加listener导致的内存泄漏

    public delegate void ButtonListenerNoParam(); //按钮事件无参数  防止直接使用button组件添加listener导致的内存泄漏

    public delegate void PointListener(GameObject point);

    public delegate void PointListenerNoParam();

    protected GameObject mPanelBody;
    protected bool mbDisposed;

    public UIBasePanel(GameObject parent)
    {
    }

    public virtual void Dispose()
    {
        mPanelBody = null;
        mbDisposed = true;
    }

    public GameObject FindElementGo(string name)
    {
        return FindElementGo(mPanelBody, name);
    }

    public GameObject FindElementGo(GameObject go, string name)
    {
        if (go == null)
        {
            return null;
        }

        GameObject foundGo = null;

        // Transform.Find takes a slash-separated path relative to go, such as "Top/Close", and
        // follows only that path rather than searching the whole subtree.
        Transform findTrans = go.transform.Find(name);
        if (findTrans != null)
        {
            foundGo = findTrans.gameObject;
        }

        return foundGo;
    }

    public T FindElement<T>(string name)
    {
        return FindElement<T>(mPanelBody, name);
    }

    public T FindElement<T>(GameObject go, string name)
    {
        if (go == null)
        {
            return default(T);
        }

        Transform findTrans = go.transform.Find(name);
        if (findTrans == null)
        {
            return default(T);
        }

        // If the child exists but has no T component, GetComponent returns null.
        return findTrans.GetComponent<T>();
    }

    #region generic add button event listener to reduce memory allocated
    
    public void AddButtonEventListener(Button btn,
        ButtonListener listener)
    {
        if (btn != null)
        {
            // The lambda captures btn, so the listener receives the clicked Button.
            btn.onClick.AddListener(() => {

                listener(btn);

            });
        }

    }

    public void AddButtonEventListener(Button btn, ButtonListenerNoParam listener)
    {
        if (btn != null)
        {
            btn.onClick.AddListener(listener.Invoke);
        }
    }


    public void AddButtonEventListener(GameObject grp, PointListener listener)
    {
        if (grp != null)
        {
            UIEventTriggerListener point = UIEventTriggerListener.Get(grp);
            // Each call adds another handler to onClick, so registering the same listener twice
            // fires it twice.
            point.onClick += ()=>{  listener(grp); };
        }
    }

    public void AddButtonEventListener(GameObject grp, PointListenerNoParam listener)
    {
        if (grp != null)
        {
            UIEventTriggerListener point = UIEventTriggerListener.Get(grp);
            point.onClick += listener.Invoke;
        }
    }
    #endregion
}
