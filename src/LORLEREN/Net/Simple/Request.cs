/*
 * Holds one sent request's sequence ID, opcode and built packet, set once in the constructor. It
 * is kept so that an incoming packet with the same sequence ID can release it, and so its packet
 * can be resent after a reconnect.
 */
namespace LORLEREN.Net.Simple
{
    /// <summary>
    /// 请求
    /// </summary>
    public class Request
    {
        /// <summary>
        /// 已经封装好了的数据包
        /// </summary>
        private Packet _pack;
        /// <summary>
        /// 这条请求的ID,用来做request和response的映射。
        /// </summary>
        private int _seqID;
        /// <summary>
        /// 操作码，用来对应操作（具体协议）。
        /// </summary>
        private short _opcode;

        public Request(int seqID, short opcode, Packet pack)
        {
            _seqID = seqID;
            _opcode = opcode;
            _pack = pack;
        }

		public int SeqID
		{
			get
			{
				return _seqID;
			}
		}

		public short Opcode
		{
			get
			{
				return _opcode;
			}
		}

        public Packet Pack
        {
            get
            {
                return _pack;
            }
        }
    }
}
