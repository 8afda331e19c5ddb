/// <summary>
/// Network response callback types: a generic one limited to ProtoBase types, a JSON one, and the
/// network connection kind enum.
/// </summary>
public delegate void ResponseCallBack<T>(T protocol) where T : ProtoBase;

public delegate void ResponseCommonCallBack(JSONObject response);

// 网络类型
public enum eNetType
{
    NetType_None = 0,
    NetType_WIFI = 1,
    NetType_2G = 2,
    NetType_3G = 3,
    NetType_Other = 4,
}
