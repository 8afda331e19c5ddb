using System;

/// <summary>
/// Sends error logs to the game's log service while logging is on. GameMgr turns it on at start
/// and off when it quits; Log.SE hands each message here.
/// </summary>
public static class LogUtils
{
    private static bool m_Enabled;

    public static void EnableLog()
    {
        m_Enabled = true;
    }

    public static void DisableLog()
    {
        m_Enabled = false;
    }

    /// <summary>
    /// Uploads one message through GameMgr while logging is on; dropped otherwise.
    /// </summary>
    public static void UploadLog2Server(string content)
    {
        if (!m_Enabled || GameMgr.Instance == null)
        {
            return;
        }
        GameMgr.Instance.StartUpdateLog(content);
    }

    /// <summary>
    /// The game api address of the selected login endpoint, with the message as a query value.
    /// </summary>
    public static string GenerateLogUrl(string content)
    {
        string api = LoginParams.LOGIN_ENDPOINTs[(int)LoginParams.PLATFORM, 0];
        return string.Format("{0}client_log?content={1}", api, Uri.EscapeDataString(content ?? string.Empty));
    }
}
