/*
 * Receives decoded server replies through IClientCmds and turns them into game events. OssResult
 * clears the pending state for the request type and then routes the reply by that type. Server
 * list, user server, notice and recommend replies are forwarded raw with their code, while package
 * update, package list and first dialog replies are parsed here. A parsed reply needs both a zero
 * transport code and a return_code of 1 inside the JSON. Any other outcome raises the
 * check-resource failure event or closes the first dialog.
 */
using UnityEngine;
using System.Collections.Generic;


using LORLEREN.Net.Simple;

public class LORLERENDataCmdsParse : IClientCmds
{
#region Opcode Handlers

    public void HeartBeat(Command cmd)
    {
        //MEMO: receive heartbeat return
        SimpleRPC.Instance.HeartBeatCallBack();
    }

    public void CheckResult(Command cmd, int errCode)
    {
        // The auth result code is passed on unchanged as the event argument.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CHECK_AUTH, errCode));
    }

    //从后台去取得更新的包相关信息
    public void OssResult(Command cmd, int errcode, int optype, string result)
    {
        Log.w("Lorleren OssResult:errcode:{0}, opttype:{1}, result:{2}", errcode, optype, result);

        // The calling state is reset before routing, so it is cleared even for request types that
        // no case handles.
        LORLERENDataMgr.Instance.ResetCallingState(optype);
        switch (optype)
        {
            case ClientCmdsCodes.REQUEST_PACKAGE_UPDATE:
                OnPackageUpdateResponse(errcode, result);
                break;
            case ClientCmdsCodes.REQUEST_PACKAGE_LIST:
                OnPackageListResponse(errcode, result);
                break;
            case ClientCmdsCodes.REQUEST_SERVER_LIST:
                OnServerListResponse(errcode, result);
                break;
            case ClientCmdsCodes.REQUEST_USER_SERVER:
                OnUserServerResponse(errcode, result);
                break;
            case ClientCmdsCodes.REQUEST_SERVER_NOTICE:
                OnServerNotice(errcode, result);
                break;
            case ClientCmdsCodes.REQUEST_RECOMMEND_SERVER:
                OnRecommendServerResponse(errcode, result);
                break;
            case ClientCmdsCodes.REQUEST_FIRST_DIALOG:
                OnFirstDialogResponse(errcode, result);
                break;
            default:
                break;
        }
    }

    private void OnFirstDialogResponse( int retCode, string result )
    {
        Log.w("OnFirstDialogResponse: ret={0},result={1}", retCode, result);

        if (retCode != ClientCmdsCodes.OSS_RESULT_OK)
        {
            Log.e("retCode != ClientCmdsCodes.OSS_RESULT_OK");
            FirstDialogCtrl.Instance.suicide();
            return;
        }

        JSONObject jobj = new JSONObject(result);

        if (!jobj.HasField("return_code"))
        {
            Log.e("return_code is missing");
            FirstDialogCtrl.Instance.suicide();
            return;
        }

        int errcode = (int)jobj["return_code"].n;
        if (errcode != 1)
        {
            Log.e("Fetch FirstDialog failed:{0}", errcode);
            FirstDialogCtrl.Instance.suicide();
            return;
        }

        JSONObject arr = jobj["result"];
        // The result field must be a non-empty JSON array; anything else closes the dialog.
        if (arr == null || arr.type != JSONObject.Type.ARRAY || arr.list == null || arr.list.Count == 0)
        {
            Log.e("Fetch FirstDialog failed, result list is empty");
            FirstDialogCtrl.Instance.suicide();
            return;
        }

        JSONObject target = null;

        try
        {
            List<JSONObject> arrobj = arr.list;

            for (int i = 0; i < arrobj.Count; i++)
            {
                JSONObject item = arrobj[i];

                // group_type is read as a string; entries without it are skipped, and the first
                // entry whose value parses to 0 is chosen.
                string groupType = item["group_type"].str;
                if (groupType == null)
                    continue;

                int groupTypeInt = -1;
                if( int.TryParse(groupType,out groupTypeInt) && groupTypeInt == 0 )
                {
                    target = item;
                    break;
                }
            }

            // With no group 0 entry, one entry is picked at random. Random.Range excludes its
            // upper bound, so the index stays within 0 to Count-1.
            if (target == null)
            {
                target = arrobj[Random.Range(0, arrobj.Count)];
            }
        }
        catch( System.Exception e )
        {
            Log.e(e.ToString());
            FirstDialogCtrl.Instance.suicide();
        }

        try
        {
            // setContent runs in its own try block, so a failure while filling the dialog also
            // closes it.
            FirstDialogCtrl.Instance.setContent(target);
        }
        catch( System.Exception e )
        {
            Log.e(e.StackTrace);
            Log.e(e.ToString());
            Log.e("FirstDialogCtrl.Instance.setContent(target); failed");
            FirstDialogCtrl.Instance.suicide();
        }
    }

    private void OnPackageUpdateResponse(int retCode, string result)
    {
        Log.w("OnPackageUpdateResponse: ret={0},resut={1}", retCode, result);
        
        if (retCode != ClientCmdsCodes.OSS_RESULT_OK)
        {
            NotifyCheckResUpdateFail();
            return;
        }

        JSONObject jobj = new JSONObject(result);

        if (!jobj.HasField("return_code"))
        {
            Log.e("return_code is missing");
            NotifyCheckResUpdateFail();
            return;
        }

        int errcode = (int)jobj["return_code"].n;
        if (errcode != 1)
        {
            Log.e("Fetch Package_update failed:{0}", errcode);
            NotifyCheckResUpdateFail();
            return;
        }

        bool bForceUpgrade = false;
        string pkgUrl = string.Empty;
        // update_flag arrives as a string. Only "2" marks a forced upgrade and reads update_url
        // with escaped slashes restored, so a\/b becomes a/b. Any other value sends false with an
        // empty URL.
        int upFlag = int.Parse(jobj["update_flag"].str);

        if (upFlag == 2)
        {
            pkgUrl = jobj["update_url"].str.Replace("\\/", "/");
            bForceUpgrade = true;
        }
        else
        {
            bForceUpgrade = false; 
        }

        Log.w("OnPackageUpdateResponse end");

        // The event arguments are ordered with the forced flag first, then the package URL.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CHECK_PACKAGE_UPDATE_OK, new object[] { bForceUpgrade, pkgUrl }));
    }

    private void OnPackageListResponse(int retCode, string result)
    {
        Log.w("OnPackageListResponse: ret={0},resut={1}", retCode, result);
        
        if (retCode != ClientCmdsCodes.OSS_RESULT_OK)
        {
            NotifyCheckResUpdateFail();
            return;
        }

        JSONObject jobj = new JSONObject(result);

        if (!jobj.HasField("return_code"))
        {
            Log.e("return_code is missing");
            NotifyCheckResUpdateFail();
            return;
        }

        int errcode = (int)jobj["return_code"].n;
        if (errcode != 1)
        {
            Log.e("fetch PackageList failed:{0}", errcode);
            NotifyCheckResUpdateFail();
            return;
        }

        // Escaped slashes are restored before the empty check. An empty source_url counts as
        // failure, while max_version is passed on as given.
        string sourceUrl = jobj["source_url"].str.Replace("\\/", "/");
        string maxVersion = jobj["max_version"].str;

        if (string.IsNullOrEmpty(sourceUrl))
        {
            NotifyCheckResUpdateFail();
            return;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_CHECK_PACKAGE_LIST_OK, new object[] { sourceUrl, maxVersion }));
    }

    private void OnServerListResponse(int retCode, string result)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESPONSE_SERVER_LIST, new object[] { retCode, result}));
    }

    private void OnUserServerResponse(int retCode, string result)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESPONSE_USER_SERVER, new object[] { retCode, result }));
    }

    private void OnServerNotice(int retCode, string result)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESPONSE_SERVER_NOTICE, new object[] { retCode, result }));
    }

    private void NotifyCheckResUpdateFail()
    {
        // Package update and package list errors both raise this same event with 0 as its
        // argument.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GET_CHECK_RES_FAIL, 0));
    }

    private void OnRecommendServerResponse(int retCode, string result)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RESPONSE_RECOMMEND_SERVER_OK, new object[] { retCode, result }));
    }

    #endregion
}
