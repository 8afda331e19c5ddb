///<summary>
/// GWX地图服务器配置信息结构体
///</summary>
public struct stLORLERENCfg
{
    /// <summary>
    /// Domain URL
    /// </summary>
    public string domain;

    /// <summary>
    ///  IP address
    /// </summary>
    public string ip;

    /// <summary>
    ///  Listen port
    /// </summary>
    public int port;

    /// <summary>
    /// Call sites fill this from the Domain, Ip and Port fields of a config JSON object, with Port
    /// cast from a number to int.
    /// </summary>
    public stLORLERENCfg(string domain, string ip, int port)
    {
        this.domain = domain;
        this.ip = ip;
        this.port = port;
    }
}
