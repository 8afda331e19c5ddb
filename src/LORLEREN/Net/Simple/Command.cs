/*
 * Holds one received call as an immutable sequence id, opcode and payload Packet; Invoke switches
 * on Opcode and reads its arguments from Pack.
 */
namespace LORLEREN.Net.Simple
{
	public class Command
	{
		private short _seqID;
		private short _opcode;
		private Packet _pack;

		public Command (short seqID, short opcode, Packet pack)
		{
			_seqID = seqID;
			_opcode = opcode;
			_pack = pack;
		}

		public short SeqID {
			get {
				return _seqID;
			}
		}

		public short Opcode {
			get {
				return _opcode;
			}
		}

		public Packet Pack {
			get {
				return _pack;
			}
		}
	}
}
