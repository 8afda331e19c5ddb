/*
 * Holds the numeric codes shared with the network layer: Int16 command codes for sent and received
 * packets, int request types that OssResult switches on, and result codes compared against the
 * errcode it receives.
 */
using System;


/// <summary>
/// 客户端发送的命令码
/// </summary>
public class ClientCmdsCodes
{
    // 心跳包
    public const System.Int16 SERVER_HEART_BEAT = 0;

    // 检查认证结果
    public const System.Int16 SERVER_CHECK_RESULT = 2;

    // 检查版本结果
    public const System.Int16 SERVER_OSS_RESULT = 1;

    // 发送来的心跳包
    public const System.Int16 CLIENT_HEART_BEAT = 0;

    // 检查登录验证
    public const System.Int16 CLIENT_CHECK_AUTH = 10001;

    // 检查版本
    public const System.Int16 CLIENT_OSS_QUERY = 10002;

    // 获取详细的更新包
    public const int REQUEST_PACKAGE_UPDATE = 1;

    // 获取所有的包资源
    public const int REQUEST_PACKAGE_LIST = 2;

    // 获取所有的服务器列表
    public const int REQUEST_SERVER_LIST = 3;

    // 获取用户上次登陆服务器记录
    public const int REQUEST_USER_SERVER = 4;

    // 获取游戏内公告
    public const int REQUEST_SERVER_NOTICE = 5;

    // 获取大区推荐服务器ID
    public const int REQUEST_RECOMMEND_SERVER = 6;

    /// <summary>
    /// Request type for the first dialog, whose reply OnFirstDialogResponse handles.
    /// </summary>
    public const int REQUEST_FIRST_DIALOG = 7;


	// 用户登录检查返回码
	// 获取版本主服务器返回值
	public const int OSS_RESULT_OK = 0;						// 成功
	/// <summary>
	/// Handlers treat every nonzero code alike: anything other than OSS_RESULT_OK takes their
	/// failure path.
	/// </summary>
	public const int OSS_CHECK_AUTH_FAIL = 1;				// 验证失败,  1：充值失败，20：首充，181：黑名单...等等
	public const int OSS_CONNECT_ERROR = 2;					// 发起连接失败
}
