/*
 * Plays dialogs one at a time through a lazily created singleton. PlayDialog starts the DoDialog
 * coroutine on UIManager when none is running; otherwise it queues the id along with its C# or Lua
 * callback. Each DoDialog waits for its page to finish, runs its callbacks, then starts the next
 * queued entry. StopDialog ends the current coroutine, discards the queue and closes the page, so
 * stopped and queued dialogs never call back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;


public class DialogManager
{

    /// <summary>
    /// A queued request; each constructor sets at most one of the two callback kinds.
    /// </summary>
    class PlayDialogInfo
    {
        public int dialog_id;

        public LuaTable callback_lua_table;
        public LuaDialogCallback callback_lua_fun;

        public DialogEndCallback callback_fun;

        public PlayDialogInfo(int id)
        {
            dialog_id = id;
        }

        public PlayDialogInfo(int id, DialogEndCallback cb)
        {
            dialog_id = id;
            callback_fun = cb;
        }

        public PlayDialogInfo(int id, LuaTable lua_table, LuaDialogCallback lua_cb)
        {
            dialog_id = id;
            callback_lua_table = lua_table;
            callback_lua_fun = lua_cb;
        }
    }

    private static DialogManager mInstance = null;
    private Coroutine mRunningCoroutine = null;
    private UIDialogNewPage mDialogPage = null;
    private Queue<PlayDialogInfo> mArrangedDialogs = new Queue<PlayDialogInfo>();

    private DialogManager()
    {

    }

    public static DialogManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new DialogManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Clears the queue and drops the instance, so the next Instance access creates a new one.
    /// </summary>
    public static void Dispose()
    {
        if (mInstance != null)
        {
            if (mInstance.mArrangedDialogs != null)
            {
                mInstance.mArrangedDialogs.Clear();
            }
            mInstance = null;
        }
    }

    public bool IsDoingDialog
    {
        get
        {
            // True while a dialog is running or waiting in the queue.
            return (mRunningCoroutine != null || mArrangedDialogs.Count > 0);
        }
    }

    public void PlayDialog(int dialogId)
    {
        if (mRunningCoroutine == null)
        {
            mRunningCoroutine = UIManager.Instance.StartCoroutine(DoDialog(dialogId));
        }
        else
        {
            mArrangedDialogs.Enqueue(new PlayDialogInfo(dialogId));
        }
    }

    public void PlayDialog(int dialogId, LuaTable self, LuaDialogCallback cb)
    {
        if (mRunningCoroutine == null)
        {
            mRunningCoroutine = UIManager.Instance.StartCoroutine(DoDialog(dialogId, null, self, cb));
        }
        else
        {
            mArrangedDialogs.Enqueue(new PlayDialogInfo(dialogId, self, cb));
        }
    }

    public void PlayDialog(int dialogId, DialogEndCallback cb)
    {
        if (mRunningCoroutine == null)
        {
            mRunningCoroutine = UIManager.Instance.StartCoroutine(DoDialog(dialogId, cb));
        }
        else
        {
            mArrangedDialogs.Enqueue(new PlayDialogInfo(dialogId, cb));
        }
    }

    public void StopDialog()
    {

        if (mRunningCoroutine != null)
        {
            UIManager.Instance.StopCoroutine(mRunningCoroutine);
            mRunningCoroutine = null;
        }
        mArrangedDialogs.Clear();

        if (mDialogPage != null)
        {
            mDialogPage.Close(null);
            mDialogPage = null;
        }
    }

    IEnumerator DoDialog(int dialogId, DialogEndCallback cb = null, LuaTable lua_table = null, LuaDialogCallback lua_cb = null)
    {
        // StoryBlackLine is hidden for the dialog only if it was active, and is restored
        // afterwards.
        bool needRestoreStoryBlackLine = false;

        Transform storyBlackLine = UIManager.Instance.transform.Find("StoryBlackLine");
        if(storyBlackLine!=null&&storyBlackLine.gameObject.activeInHierarchy)
        {
            needRestoreStoryBlackLine = true;
            storyBlackLine.gameObject.SetActive(false);
        }

        JSONObject param = new JSONObject();
        param.AddField("dialog_id", dialogId);
        mDialogPage = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_DIALOG_NEW, param) as UIDialogNewPage;

        while (!mDialogPage.IsOpened)
        {
            // Yielding a plain value resumes the coroutine on the next frame.
            yield return 1;
        }

        // Waits until the page reports that it has finished playing.
        while (mDialogPage != null && mDialogPage.IsPlaying)
        {
            yield return 1;
        }

        mDialogPage.Close(null);
        mDialogPage = null;

        if(needRestoreStoryBlackLine&&storyBlackLine!=null)
        {
            storyBlackLine.gameObject.SetActive(true);
        }

        // Callbacks run while mRunningCoroutine still points at this coroutine. A PlayDialog
        // called from a callback is therefore queued behind any earlier entries and started below
        // in turn.
        if (cb != null)
        {
            cb(dialogId);
        }

        if (lua_cb != null)
        {
            lua_cb(lua_table, dialogId);
        }

        if (mArrangedDialogs.Count > 0)
        {
            PlayDialogInfo d = mArrangedDialogs.Dequeue();
            // The next dialog runs in a new coroutine, which replaces this one as
            // mRunningCoroutine.
            mRunningCoroutine = UIManager.Instance.StartCoroutine(DoDialog(d.dialog_id, d.callback_fun, d.callback_lua_table, d.callback_lua_fun));
        }
        else
        {
            mRunningCoroutine = null;
        }
    }
}
