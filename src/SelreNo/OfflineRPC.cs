/*
 * Answers remote calls and pushed messages from a local JSON config instead of a server. On first
 * access the singleton loads the config's remoteMethods and pushMethods into two OfflineMethod
 * lists. Call matches a remote entry by name and arguments and, on a hit, replies through a
 * coroutine after the next fixed update with a [retCode, data] array; on a miss it replies at once
 * with [0, []]. PushMethod walks the push list one entry per frame, handing each entry's data to
 * the callback registered under its name with AddPushMethod.
 */
namespace SelreNo
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class OfflineRPC
    {
        private LocalPlayerInfoData mPlayer;
        /// <summary>
        /// Every reply reuses this one array: each build clears and refills it, so a callback that
        /// keeps the object sees it overwritten by the next reply.
        /// </summary>
        private JSONObject mResponseObj;
        /// <summary>
        /// Push callbacks by method name; only the first registration for a name is kept.
        /// </summary>
        private Dictionary<string, SelreNoCallback> pushMethodCallback;

        private List<OfflineMethod> mOfflinePushMethods;
        private List<OfflineMethod> mOfflineRemoteMethods;

        private static OfflineRPC mInstance;

        public OfflineRPC()
        {
        }
        public static OfflineRPC Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new OfflineRPC();
                    // Init runs here, so the config is read on first access to Instance.
                    mInstance.Init();
                }
                return mInstance;
            }
        }

        public void Init()
        {
            LoadCfgFile();
            mPlayer = GameMgr.Instance.LocalPlayerInfo;
            mResponseObj = new JSONObject(JSONObject.Type.ARRAY);
            pushMethodCallback = new Dictionary<string, SelreNoCallback>();
        }

        private void LoadCfgFile()
        {
            UnityEngine.TextAsset textAsset = ResMgr.Instance.LoadTextAsset("config", "offlinemethod.bytes");
            // Without the config file both method lists stay null, which the lookups and
            // PushMethod treat as having no entries.
            if (textAsset != null)
            {
                JSONObject config = new JSONObject(textAsset.text, -2, false, false);
                if (config.HasField("remoteMethods"))
                {
                    JSONObject field = config.GetField("remoteMethods");
                    List<JSONObject> methodNodes = field.list;
                    if (mOfflineRemoteMethods == null)
                        mOfflineRemoteMethods = new List<OfflineMethod>(methodNodes.Count);
                    else
                        mOfflineRemoteMethods.Clear();

                    for (int i = 0; i < methodNodes.Count; ++i)
                    {
                        string methodName = string.Empty;
                        int retCode = 0;
                        JSONObject args = null;
                        JSONObject responseData = null;

                        JSONObject node = methodNodes[i];
                        // Entries without a name are skipped; a missing retCode means 0 and
                        // missing args match any call.
                        if (!node.HasField("name")) continue;

                        methodName = node.GetField("name").str;

                        if (node.HasField("retCode")) 
                            retCode = (int)node.GetField("retCode").i;

                        if (node.HasField("args")) 
                            args = node.GetField("args");

                        if (node.HasField("responseData"))
                            responseData = node.GetField("responseData");

                        // Args are kept as JSON text so matching is a string comparison with the
                        // call's serialized arguments.
                        var Method = new OfflineMethod(methodName, retCode, args == null ? null : args.ToString(), responseData);
                        mOfflineRemoteMethods.Add(Method);
                    }

                }

                if (config.HasField("pushMethods"))
                {
                    JSONObject field = config.GetField("pushMethods");
                    List<JSONObject> methodNodes = field.list;
                    if (mOfflinePushMethods == null)
                        mOfflinePushMethods = new List<OfflineMethod>(methodNodes.Count);
                    else
                        mOfflinePushMethods.Clear();

                    for (int i = 0; i < methodNodes.Count; ++i)
                    {
                        string methodName = string.Empty;
                        JSONObject responseData = null;

                        JSONObject node = methodNodes[i];
                        if (!node.HasField("name")) continue;

                        methodName = node.GetField("name").str;

                        if (node.HasField("responseData"))
                            responseData = node.GetField("responseData");

                        var Method = new OfflineMethod(methodName, responseData);
                        mOfflinePushMethods.Add(Method);
                    }
                }
            }
        }

        public void Call(string func, object args, SelreNoCallback callback)
        {
            int retCode = 0;
            JSONObject retData = null;
            JSONObject inargs = JSONObject.toJSONObject(args);
            if (TryGetRemoteMethod(func, inargs, out retCode, out retData))
            {
                // The callback runs from a coroutine after Call has returned.
                GameMgr.Instance.StartCoroutine(DelayHandleMethod(func, retCode, callback, retData));
            }
            else
            {
                if (callback != null)
                    callback(CommonNullBackData(inargs));
            }
        }

        public void AddPushMethod(string func, SelreNoCallback callback)
        {
            if (!pushMethodCallback.ContainsKey(func))
            {
                pushMethodCallback.Add(func, callback);
            }
        }

        public void PushMethod()
        {
            if (mOfflinePushMethods == null || mOfflinePushMethods.Count == 0) return;
            GameMgr.Instance.StartCoroutine(DelayPushMethod());
        }

        /// <summary>
        /// Scans entries in config order and returns on the first one with this name whose rule
        /// applies; a code-0 entry with different args is passed over, so a later entry of the same
        /// name can still match. Example: foo with args {"a":1} then foo with no args, both code 0;
        /// a call with {"a":2} skips the first and gets the second's response data.
        /// </summary>
        private bool TryGetRemoteMethod(string func, JSONObject inargs, out int retCode, out JSONObject retData)
        {
            retCode = 0;
            retData = null;
    
            if (mOfflineRemoteMethods == null || mOfflineRemoteMethods.Count == 0) return false;

            for(int i = 0; i < mOfflineRemoteMethods.Count; i++)
            {
                var Method = mOfflineRemoteMethods[i];
                if(Method.MethodName == func)
                {
                    var code = Method.RetCode;
                    // The code 100000 replies code 0 with the caller's own arguments as data.
                    if(code == 100000)
                    {
                        retCode = 0;
                        retData = inargs;
                        return true;
                    }
                    // For -1, empty stored args or equal args give code 0 with null data.
                    if(code == -1)
                    {
                        if (!string.IsNullOrEmpty(Method.Args))
                        {
                            if (Method.Args == inargs.ToString())
                            {
                                retCode = 0;
                                return true;
                            }
                        }
                        else
                        {
                            retCode = 0;
                            return true;
                        }
                    }
                    if(code == 0)
                    {
                        // Code 0 replies the stored response data when stored args are empty or
                        // equal the call's.
                        if (string.IsNullOrEmpty(Method.Args) || Method.Args == inargs.ToString())
                        {
                            retData = Method.ResponseData;
                            retCode = 0;
                            return true;
                        }
                    }
                    else
                    {
                        // Any code other than 100000, -1 and 0 is returned as is with null data,
                        // whatever the arguments.
                        retCode = code;
                        return true;                        
                    }
                }
            }
            // No entry with this name applied; Call then uses the empty reply.
            return false;
        }

        private IEnumerator DelayHandleMethod(string func, int retCode, SelreNoCallback callback, JSONObject retArgs)
        {
            yield return new UnityEngine.WaitForFixedUpdate();

            if (callback != null)
                callback(this.handleRemoteMethod(func, retCode, retArgs));
        }

        private IEnumerator DelayPushMethod()
        {
            // Delivers the first entry synchronously when PushMethod starts the coroutine, then
            // one entry per frame; entries with no registered callback are skipped but still use a
            // frame.
            int idx = 0;
            while (true)
            {
                var Method = mOfflinePushMethods[idx];
                SelreNoCallback callback;
                if (pushMethodCallback.TryGetValue(Method.MethodName, out callback))
                {
                    callback(Method.ResponseData);
                }
                ++idx;
                // Ends right after the last entry, without waiting another frame.
                if (idx == mOfflinePushMethods.Count) 
                    yield break;
                yield return 1;
            }
        }

        private JSONObject CommonNullBackData(JSONObject retData)
        {
            // Builds [0, []] in the shared reply object.
            mResponseObj.Clear();
            mResponseObj.type = JSONObject.Type.ARRAY;
            mResponseObj.Add(0);
            mResponseObj.Add(new JSONObject(JSONObject.Type.ARRAY));

            return mResponseObj;
        }

        /// <summary>
        /// Builds [retCode, data] with a JSON null for missing data; code 3 without data gives [3,
        /// null].
        /// </summary>
        private JSONObject handleRemoteMethod(string func, int retCode, JSONObject retData)
        {
            mResponseObj.Clear();
            mResponseObj.type = JSONObject.Type.ARRAY;
            mResponseObj.Add(retCode);
            if (retData == null)
            {
                mResponseObj.Add(new JSONObject(JSONObject.Type.NULL));
            }
            else
            {
                mResponseObj.Add(retData);
            }

            return mResponseObj;
        }

        private delegate JSONObject ServerCallback(JSONObject json);

        private delegate JSONObject ServerCallbackWithObject(object obj);
    }
}
