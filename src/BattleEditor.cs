/*
 * Loads a battle level for editing: it moves the preloaded models listed on PreModel under
 * PreLoad, then runs the LuaScript file and calls its DoLevelScript.
 */
using LuaInterface;
using System.Collections;
using UnityEngine;

public class BattleEditor : MonoBehaviour
{
    public Transform PreLoad;

    public Transform PreModel;
    public string LuaScript;

    // Use this for initialization
    void Start()
    {
        ModelPreload m = PreModel.GetComponent<ModelPreload>();
        string[] AllmodelPath = m.PreloadModels;
        for (int i = 0; i < AllmodelPath.Length; i++)
        {
            Transform t = transform.Find(AllmodelPath[i]);
            if (t != null)
            {
                t.SetParent(PreLoad);
            }
        }

        StartCoroutine(doLuaScript());
    }

    IEnumerator doLuaScript()
    {
        // Waiting for the end of the frame runs the Lua file only after the reparenting in Start
        // has taken effect.
        yield return new WaitForEndOfFrame();
        LuaScriptMgr.Instance.DoFile(LuaScript);
        LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction("DoLevelScript");
        // The level name is the text after the last slash, so levels/stage01 gives stage01; with
        // no slash, the whole path is used.
        string levelName = LuaScript.Substring(LuaScript.LastIndexOf('/') + 1);
        Log.w(levelName);
        try
        {
            func.Call(levelName);
        }
        catch (LuaException e)
        {
            Log.E(e.Message);
        }
    }
}
