/*
 * Socket connection states and the handler interface for connect, reconnect, disconnect, receive,
 * send, error and exception callbacks, plus command-level interfaces for a simpler client.
 * System.Net.Sockets supplies SocketException for OnException.
 */
using System.Net.Sockets;

namespace LORLEREN.Net
{
    public enum ESocketState
    {
        Connecting = 0,
        Reconnecting = 1,
        Connected = 2,
        Disconnecting = 3,
        Disconnected = 4,
    }

    public interface ISocketHandler
    {
        void OnConnect();
        void OnReconnect();
        void OnDisconnect();
        void OnRecv();
        void OnSend();
        void OnError();
        /// <summary>
        /// This is the only handler callback that receives an argument, the SocketException that
        /// occurred.
        /// </summary>
        void OnException(SocketException se);
    }
}

namespace LORLEREN.Net.Simple
{
    public interface IClientCmds
    {
        void HeartBeat(Command cmd);
        void OssResult(Command cmd, int errcode, int optype, string result);
        void CheckResult(Command cmd, int errcode);
    }

    public interface IInvoker
    {
        void Invoke(Command cmd);
    }

    public interface IWrapper
    {
        /// <summary>
        /// Decode and Encode both take the same Packet.
        /// </summary>
        void Decode(Packet pck);
        void Encode(Packet pck);
    }
}
