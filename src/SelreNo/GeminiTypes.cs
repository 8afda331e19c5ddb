/*
 * Client connection types: status and message direction enums, callbacks for JSON, object and
 * Lua-bound responses, a listener for authentication checks and failure events, the login result
 * struct, and socket event kinds.
 */
namespace SelreNo
{
    public enum GeminiClientStatus
    {
        BROKEN = 0,
        CONNECTING = 1,
        RECONNECTING = 2,
        CONNECTED = 3,
        CONNECTFAILED = 4,
        AUTHENTICATING = 5,
        LOGINED = 6,
        REGISTERING = 7,
        LOGINWAITING = 8,
        LOGINFAILED = 9,
        CALLING = 10,
        RECEIVED = 11,
        TIMEOUT = 12,
        CLOSING = 13,
        LISTENEREXITING = 14,
    }

    public enum GeminiMessageType
    {
        REQUEST = 0,
        RESPONSE = 1,
    }

    public delegate void SelreNoCallback(JSONObject response);

    public delegate void SelreNoObjCallback(object data);

    public interface ISelreNoListener
    {
        LoginResult checkAuthenticatation(JSONObject response);
        void Timeout(SocketEvent socketEvent);
        void ConnectFailed(SocketEvent socketEvent);
        void LoginFailed(SocketEvent socketEvent);
        void Broken(SocketEvent socketEvent);
    }

    /// <summary>
    /// A default LoginResult has status 0, which equals both LOGIN and SUCCESSED, along with a null
    /// SessionKey and a Cid of 0.
    /// </summary>
    public struct LoginResult
    {
        public LoginStatus status;
        public string SessionKey;
        public int Cid;
    }

    public enum LoginStatus
    {
        LOGIN = 0,
        REGISTER = 1,
        LOGINWAITING = 2,
        FAILED = 3,
        /// <summary>
        /// SUCCESSED repeats LOGIN's value 0, so the two compare equal, and converting 0 to text
        /// may print either name. Value 4 is unnamed.
        /// </summary>
        SUCCESSED = 0,
        LOGINFORBID = 5,
        MAINTAINSERVER = 6,
    }

    /// <summary>
    /// The LuaTable is passed as self, followed by the JSON response.
    /// </summary>
    public delegate void LuaRPCCallback(LuaInterface.LuaTable self, JSONObject response);

    public enum SocketEventType
    {
        CONNECTED = 0,
        CONNECTFAILED = 1,
        LOGINFAILED = 2,
        TIMEOUT = 3,
        CLOSED = 4,
        DATA = 5,
        SESSIONERROR = 6,
        SHUTDOWNSERVER = 7,
        CONNECTIONMADE = 8,
        /// <summary>
        /// MAX is 255, far above the last event (8); the values between are unnamed.
        /// </summary>
        MAX = 255,
    }
}
