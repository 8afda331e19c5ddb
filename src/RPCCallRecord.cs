/// <summary>
/// Lazily created singleton that only holds constants: a 0.3 second call cooldown and integer call
/// status codes running from -1 (PRC_CALL_NONE) through 4.
/// </summary>
public class RPCCallRecord
{
	public static RPCCallRecord Instance
	{
		get
		{
			if (RPCCallRecord.m_Instance == null)
			{
				RPCCallRecord.m_Instance = new RPCCallRecord();
			}
			return RPCCallRecord.m_Instance;
		}
	}
    public const float RPC_Call_CD_Time = 0.3f;
    public const int PRC_CALL_NONE = -1;
	public const int RPC_CALL_SUCCESS = 0;
	public const int RPC_CALL_REQUESTING = 1;
	public const int RPC_CALL_NOT_CONDITION = 2;
	public const int RPC_CALL_IN_CD = 3;
	public const int RPC_CALL_ONLY_ONE = 4;
	private static RPCCallRecord m_Instance;
}
