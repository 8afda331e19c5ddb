///登入参数集合
public sealed class LoginParams
{
    /**游戏ID(管理后台提供)*/
    public static readonly string GAME_ID = "YOUR_GAME_ID";
    /**签名密钥(管理后台提供)*/
    public static readonly string SIGN_KEY = "YOUR_SIGN_KEY";
	/// <summary>
	/// A second signing key kept apart from SIGN_KEY; unlike the readonly GAME_ID and SIGN_KEY, it
	/// can be reassigned at run time.
	/// </summary>
	public static string SIGN_KEY_SERVERLIST = "YOUR_SERVERLIST_SIGN_KEY";

    /// <summary>
    /// Mutable default endpoint type. The table declared next is a two-by-three string array: the
    /// first index picks a row (intranet first, internet second, per its inline labels), and the
    /// second picks the column (0 player, 1 openid, 2 user_server). For example, [1, 1] gives the
    /// internet openid login address.
    /// </summary>
    public static LOGIN_ENDPOINT_TYPE PLATFORM = LOGIN_ENDPOINT_TYPE.ALRELIX_INTERNET;
    /**登入地址(0:player,1:openid,2:user_server)*/
    public static string[,] LOGIN_ENDPOINTs ={
                                                 //INTRANET
                                                     {"http://192.168.8.189/poc_api/game_api/",
													  "http://login.openid-portal.example/openid/openid_login",
                                                      "http://192.168.8.189/poc_api/user_server/",
                                                 	  },
                                                 //INTERNET
                                                 {
                                               		"http://api.test.gameserver.example/game_api/",
													"http://login.openid-portal.example/openid/openid_login",
                                               	 	 string.Empty,
                                                 	},
                                                     };
    /**检查版本地址*/
    public static string[] CHECKVERSION_ENDPOINTS ={
                                                   "http://192.168.8.246:3000/poc_api/game_api/version_check",
                                                   "http://192.168.8.246/poc_api/game_api/version_check",
                                                };
    /**下载图片地址*/
    public static string[] DOWNLOADIMG_ADDRESS ={ 
                                                    "http://192.168.8.246:3000/poc_api/game_api/loading/image?filename=",
                                                    "http://203.0.113.10:3000/poc_api/game_api/loading/image?filename=",
                                                };
	/// <summary>
	/// Two-element array, the same length as CHECKVERSION_ENDPOINTS and DOWNLOADIMG_ADDRESS.
	/// Because the field is not readonly, both the array reference and its elements can be replaced
	/// at run time.
	/// </summary>
	public static string[] DOWNLOAD_LORLEREN = {string.Empty,string.Empty};
}
