/*
 * Sends calls over GameMgr's rpc. Notify passes a null callback. RequestCommon hands the raw JSON
 * back. Request<T> parses it into a new T before the callback. If rpc is null, nothing is sent and
 * no callback runs. The two request methods can show a loading animation and clear it when the
 * response arrives, before the callback is invoked.
 */
using UnityEngine;

public class ProtocolProxy
{
    public static void Notify(string callName, object args)
    {
        if (GameMgr.Instance.rpc != null)
            GameMgr.Instance.rpc.DesCall(callName, args, null);
    }

    public static void RequestCommon(string callName, object args, ResponseCommonCallBack cb, bool popupWaiting = true)
    {
        if (GameMgr.Instance.rpc != null)
        {
            int loadingAnim = 0;
            // RequestCommon shows the loading animation by default. Request<T> defaults
            // popupWaiting to false.
            if (popupWaiting)
            {
                loadingAnim = UIManager.Instance.PopupAnimLoading();
            }

            GameMgr.Instance.rpc.DesCall(callName, args, delegate(JSONObject json)
            {
                // Cleared only when PopupAnimLoading returned a positive id. When popupWaiting is
                // false, the id stays 0 and no cleanup call is made.
                if (loadingAnim > 0)
                {
                    UIManager.Instance.CleanAnimLoading(loadingAnim);
                }

                if (cb != null) cb(json);
            });
        }
    }

    public static void Request<T>(string callName, object args, ResponseCallBack<T> cb, bool popupWaiting = false) where T : ProtoBase, new()
    {
        if (GameMgr.Instance.rpc != null)
        {
            int loadingAnim = 0;
            if (popupWaiting)
            {
                loadingAnim = UIManager.Instance.PopupAnimLoading();
            }

            GameMgr.Instance.rpc.DesCall(callName, args, delegate(JSONObject json)
            {
                if (loadingAnim > 0)
                {
                    UIManager.Instance.CleanAnimLoading(loadingAnim);
                }

                // Each response gets a fresh T. When ParseFromJSON returns false, cb receives null
                // instead, so callbacks must handle a null argument. A true parse can still carry
                // an error result code.
                T proto = new T();
                if (proto.ParseFromJSON(json))
                {
                    Log.D("[protocol]call {0}({1}), process response {2}", callName, null == args ? "null" : args.ToString(), typeof(T).ToString());
                    cb(proto);
                }
                else
                {
                    Log.E("[protocol]call name {0}({1}), parse error {2}, json: {3}", callName, null == args ? "null" : args.ToString(), typeof(T).ToString(), json.ToString());
                    cb(null);
                }

                proto = null;
            });
        }
    }
}
