/*
 * Runs a length-framed, optionally DES-encrypted packet client over a SocketConn, driven by calls
 * to Update once per frame. Outgoing packets wait in a send queue. They are moved one at a time,
 * at most every 0.1 s, into a send buffer with a 4-byte length prefix and written to the socket.
 * Incoming bytes build up in a receive buffer, are cut into frames and queued under a lock, then
 * handed to the IInvoker as Commands. Call allows only one request to wait for a reply, matched by
 * sequence id. A heartbeat measures round-trip delay and drops the link when no reply comes within
 * the timeout. Init must run before Connect, Update or Disconnect, since it creates the socket,
 * buffers, queues and lock.
 */
using LORLEREN.Net;
using System;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;

namespace LORLEREN.Net.Simple
{
    public class SimpleRPC : ISocketHandler
    {
        /// <summary>
        /// Used as the size of all three buffers and as the largest frame length OnRecv accepts.
        /// </summary>
        private const int RECV_BUFF_SIZE = 1024 * 1024;
        private const int SEND_BUFF_SIZE = 1024 * 1024;
        /// <summary>
        /// Both times are seconds of UnityEngine.Time.realtimeSinceStartup; the timeout is also the
        /// connect timeout given to SocketConn.
        /// </summary>
        private const float HEART_BEAT_INTERVAL = 3.0f;
        private const float CONNECTION_TIMEOUT = 10.0f;

        //初始状态
        private bool _inited = false;

        //名称
        private string _name;

        //服务器IP
        private string _ip;
        //服务器端口
        private int _port;
        //连接
        private SocketConn _sockConn;

        //当前发送的数据长度
        private int _sendSize;
        //当前接收的数据长度
        private int _recvSize;

        //DES3加密key
        private byte[] _encryptKey;

        /// <summary>
        /// _swapBuffer is the scratch area for moving leftover bytes to the front of both the send
        /// and receive buffers.
        /// </summary>
        private byte[] _sendBuffer;
        private byte[] _recvBuffer;
        private byte[] _swapBuffer;

        /// <summary>
        /// -1 means unset; a non-negative _heartBeatSendTime means a heartbeat is waiting for its
        /// reply.
        /// </summary>
        private float _heartBeatSendTime = -1.0f;
        private float _heartBeatRecvTime = -1.0f;
        private float _heartBeatDelay = -1.0f;

        /// <summary>
        /// Only _recvQueue is touched under _locker; _sendQueue is used without it.
        /// </summary>
        private Queue<Packet> _sendQueue;
        private Queue<Packet> _recvQueue;

        //等待回复的请求对象
        private Request _lastRequest;

        //序列ID
        private short _seqID;

        //序列化锁
        private object _locker;

        private IInvoker _invoker;

        public Action OnConnectEvent;

        public Action OnReconnectEvent;

        public Action OnDisconnectEvent;

        private static SimpleRPC m_Instance;

        /// <summary>
        /// Time the last packet was moved from the queue into the send buffer; OnSend uses it to
        /// allow one packet per 0.1 s.
        /// </summary>
        public float mLastSendTime = -1;

        public SimpleRPC(string name = "")
        {
            _name = name;
        }

        public string Name { get { return _name; } }

        public string IP
        {
            get
            {
                return _ip;
            }
        }

        public int Port
        {
            get
            {
                return _port;
            }
        }

        public float DelayTime
        {
            get
            {
                return _heartBeatDelay;
            }
        }

        public IInvoker Invokder { get { return _invoker; } }

        public ESocketState State
        {
            get
            {
                // Reports Disconnected before Init has created the socket.
                return _sockConn != null ? _sockConn.State : ESocketState.Disconnected;
            }
        }

        public bool Inited
        {
            get
            {
                return _inited;
            }
        }

        //是否已连接
        public bool IsConnected
        {
            get
            {
                if (_sockConn == null) return false;
                return _sockConn.State == ESocketState.Connected;
            }
        }

        //是否处于连接或者重连状态
        public bool IsConnecting
        {
            get
            {
                if (_sockConn == null) return false;
                return _sockConn.State == ESocketState.Connecting || _sockConn.State == ESocketState.Reconnecting;
            }
        }

        public static SimpleRPC Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    // Created on first access with a fixed name; Init still has to be called
                    // before use.
                    m_Instance = new SimpleRPC("GWXPRC");

                    return m_Instance;
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// Only clears the flag; the socket, queues and buffers stay as they are.
        /// </summary>
        public void Reset()
        {
            _inited = false;
        }

        //初始化
        public void Init(IInvoker invoker, byte[] encryptKey = null)
        {
            // Each Init makes a new SocketConn and registers this object to receive its connect,
            // receive, send and error callbacks.
            _sockConn = new SocketConn(_name);
            _sockConn.RegHandler(this);

            _sendBuffer = new byte[RECV_BUFF_SIZE];
            _recvBuffer = new byte[RECV_BUFF_SIZE];
            _swapBuffer = new byte[RECV_BUFF_SIZE];

            _seqID = 0;
            _locker = new object();

            _sendQueue = new Queue<Packet>();
            _recvQueue = new Queue<Packet>();

            _invoker = invoker;

            _encryptKey = encryptKey;

            _inited = true;
        }

        //开始连接
        public void Connect(string ip, int port)
        {
            _ip = ip;
            _port = port;

            // Drops any waiting request so a later reconnect won't resend it.
            _lastRequest = null;
            _sockConn.Connect(ip, port, CONNECTION_TIMEOUT);
        }

        public void Reconnect(bool lastReqRecall)
        {
            // With lastReqRecall true the waiting request is kept, and OnReconnect puts its packet
            // back in the send queue.
            if (!lastReqRecall)
            {
                _lastRequest = null;
            }
            _sockConn.Reconnect();
        }

        /// <summary>
        /// 设置连接和断开后回调
        /// </summary>
        /// <param name="onConnect"></param>
        /// <param name="onDisconnect"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public void TryConnectCall(string ip, int port, Action onConnect, Action onDisconnect = null)
        {
            // Passes ignoreEvent = true to the socket disconnect. A null callback leaves the one
            // set earlier in place.
            Disconnect(true);
            if (onConnect != null)
            {
                OnConnectEvent = onConnect;
            }
            if (onDisconnect != null)
            {
                OnDisconnectEvent = onDisconnect;
            }
            Connect(ip, port);
        }

        public void Disconnect(bool ignoreEvent = false)
        {
            Log.d("Disconnect[{0}]", Name);
            // Unsent and unprocessed data is thrown away. _lastRequest is not cleared here, so a
            // waiting request can still be resent by OnReconnect.
            _sockConn.Disconnect(ignoreEvent);
            _sendQueue.Clear();
            lock (_locker)
            {
                _recvQueue.Clear();
            }

            _sendSize = 0;
            _recvSize = 0;
            _heartBeatSendTime = -1.0f;
            _heartBeatRecvTime = -1.0f;
            _heartBeatDelay = -1.0f;
            _ip = string.Empty;
            _port = 0;
        }

        public bool Call(short opcode, params object[] args)
        {
            // A call made while not connected also runs a full Disconnect, which clears both
            // queues.
            if(!IsConnected)
            {
                Disconnect();
                return false;
            }

            // Only one request may wait at a time; a new Call fails until a reply with the same
            // sequence id arrives or a connect clears it.
            if (_lastRequest != null)
            {
                Log.e("last request is waiting for callback, opcode=" + opcode);
                return false;
            }

            // Call ids run from 1 to 32767. Send uses 0, which ProcessMsg never matches to a
            // request.
            short seqID = IncreaseSeqID();
            Packet pack = PackUtil.CreatePacket(seqID, opcode, args);

            SendPacket(pack);
            Request request = new Request(seqID, opcode, pack);
            _lastRequest = request;

            return true;
        }

        public Packet Send(short opcode, params object[] args)
        {
            if (!IsConnected)
            {
                Disconnect();
                Log.W("send opcode {0} failed! connection lost!", opcode);
                return null;
            }

            Packet pack = PackUtil.CreatePacket(0, opcode, args);
            SendPacket(pack);
            return pack;
        }

        public void SendPacket(Packet pack)
        {
            // Sets the packet's read position back to the start before it is queued.
            pack.Rewind();
            _sendQueue.Enqueue(pack);
        }

        private short IncreaseSeqID()
        {
            lock (_locker)
            {
                // Wraps after the top value, e.g. 32767 becomes 0 and then 1 is returned, so 0 is
                // never handed out.
                if (_seqID >= Int16.MaxValue)
                {
                    _seqID = 0;
                }
                _seqID++;
                return _seqID;
            }
        }

        /// <summary>
        /// The heartbeat check runs before SendMsg, so a heartbeat queued this frame can go out in
        /// the same frame if the 0.1 s throttle allows it.
        /// </summary>
        public void Update()
        {
            _sockConn.Update();
            CheckHeartBeat();
            SendMsg();

            ProcessMsg();
        }

        //发送消息
        private void SendMsg()
        {
            if (IsConnected && _sockConn.ReadyForSend)
            {
                OnSend();
            }
        }

        //心跳回调
        public void HeartBeatCallBack()
        {
            _heartBeatRecvTime = UnityEngine.Time.realtimeSinceStartup;
            // Round-trip time, e.g. sent at 12.00 and answered at 12.25 gives 0.25; resetting the
            // send time lets the next heartbeat start after the interval.
            _heartBeatDelay = _heartBeatRecvTime - _heartBeatSendTime;
            _heartBeatSendTime = -1.0f;
        }

        //心跳复位
        public void HeartBeatReset()
        {
            _heartBeatSendTime = -1.0f;
            _heartBeatRecvTime = -1.0f;
            _heartBeatDelay = -1.0f;
        }

        //检查是否需要发送心跳包或者已发送心跳包是否需要断开连接
        private void CheckHeartBeat()
        {
            if ( _sockConn.State != ESocketState.Connected )
            {
                return ;
            }

            //发送心跳包
            if ( _heartBeatSendTime < 0 && UnityEngine.Time.realtimeSinceStartup - _heartBeatRecvTime > HEART_BEAT_INTERVAL )
            {
                Send(0);
                _heartBeatSendTime = UnityEngine.Time.realtimeSinceStartup;
            }

            //断开连接
            if ( _heartBeatSendTime > 0 && UnityEngine.Time.realtimeSinceStartup - _heartBeatSendTime > CONNECTION_TIMEOUT )
            {
                Log.e("heart beat timeout");
                Disconnect();
            }
        }

        //处理消息
        private void ProcessMsg()
        {
            // Count is read outside the lock, while Dequeue runs under it.
            while (_recvQueue.Count > 0)
            {
                Packet pack;
                lock (_locker)
                {
                    pack = _recvQueue.Dequeue();
                }
                if (pack == null)
                {
                    continue;
                }
                try
                {
                    // Each payload starts with a sequence id and an opcode as two shorts; the
                    // packet keeps its position after them for the Command.
                    short seqId = pack.GetShort();
                    short opcode = pack.GetShort();
                    // A reply matching the waiting request clears it, which lets the next Call
                    // through.
                    if (seqId > 0 && _lastRequest != null && _lastRequest.SeqID == seqId)
                    {
                        _lastRequest = null;
                    }
                    Command cmd = new Command(seqId, opcode, pack);
                    _invoker.Invoke(cmd);

                }
                catch (Exception e)
                {
                    // An exception from parsing or the invoker is logged, and the loop goes on
                    // with the next packet.
                    Log.e(e.Message, e);
                }
            }
        }


        public void OnConnect()
        {
            // A fresh connection never resends an earlier request.
            _lastRequest = null;
            if (OnConnectEvent != null)
            {
                OnConnectEvent();
            }
        }

        public void OnReconnect()
        {
            if (_lastRequest != null)
            {
                // Re-queues the stored plain packet, and OnSend encrypts it again.
                _sendQueue.Enqueue(_lastRequest.Pack);
            }
            if (OnReconnectEvent != null)
            {
                OnReconnectEvent();
            }
        }

        public void OnDisconnect()
        {
            if (OnDisconnectEvent != null)
            {
                OnDisconnectEvent();
            }
        }

        public void OnRecv()
        {
            // New bytes are added after the _recvSize bytes already held.
            int len = _sockConn.CopyReceiveData(_recvBuffer, _recvSize);

            if (len <= 0)
            {
                return;
            }

            _recvSize += len;
            Log.w("recvSize:{0}", _recvSize);

            while (true)
            {
                // A frame is a 4-byte length in BitConverter byte order followed by that many
                // payload bytes. E.g. with 30 bytes held and a length of 20, one 24-byte frame is
                // taken and 6 bytes stay.
                if (_recvSize < 4)
                {
                    break;
                }

                int dataLen = BitConverter.ToInt32(_recvBuffer, 0);
                // A negative or too-large length throws out of OnRecv to its caller, and the
                // buffered bytes are left as they are.
                if (dataLen > RECV_BUFF_SIZE || dataLen < 0)
                {
                    throw (new Exception("too huge package on receive, len=" + dataLen));
                }
                else if (_recvSize < dataLen + 4)
                {
                    break;
                }

                byte[] data;
                if (_encryptKey != null)
                {
                    // The decrypted payload can be a different size from dataLen; the Packet is
                    // built from whatever DecryptDES returns.
                    data = EncryptHelper.DecryptDES(_recvBuffer, 4, dataLen, _encryptKey);
                }
                else
                {
                    data = new byte[dataLen];
                    Array.Copy(_recvBuffer, 4, data, 0, dataLen);
                }

                Packet pack = new Packet(data);
                lock (_locker)
                {
                    _recvQueue.Enqueue(pack);
                }

                // Moves the leftover bytes to the front through _swapBuffer so the next length
                // prefix is at offset 0.
                _recvSize -= dataLen + 4;
                if (_recvSize > 0)
                {
                    Array.Copy(_recvBuffer, dataLen + 4, _swapBuffer, 0, _recvSize);
                    Array.Copy(_swapBuffer, 0, _recvBuffer, 0, _recvSize);
                }
            }
        }

        public void OnSend()
        {
            if (IsConnected == false)
            {
                return;
            }
            //每100ms发送一次数据包
            if (_sendQueue.Count > 0 && UnityEngine.Time.realtimeSinceStartup > mLastSendTime + 0.1f)
            {
                mLastSendTime = UnityEngine.Time.realtimeSinceStartup;
                
                Packet pack = _sendQueue.Dequeue();

                if (_encryptKey != null)
                {
                    // With a key, the frame carries the encrypted bytes, and the length prefix
                    // counts their size.
                    pack = new Packet(EncryptHelper.EncryptDES(pack.Buffer, _encryptKey));
                }
                int dataLen = pack.Size;
                // The prefix and payload are appended after any bytes still unsent.
                Array.Copy(BitConverter.GetBytes(dataLen), 0, _sendBuffer, _sendSize, 4);

                pack.Rewind();
                pack.GetBytes(_sendBuffer, _sendSize + 4, dataLen);

                _sendSize += dataLen + 4;
            }

            if (_sendSize > 0)
            {
                // The socket may take fewer bytes than offered. E.g. 100 buffered and 60 sent
                // leaves 40, which move to the front for the next call.
                int len = _sockConn.Send(_sendBuffer, 0, _sendSize);

                Log.w("_sendSize:{0}, sendCount:{1}", _sendSize, len);

                _sendSize -= len;
                if (_sendSize > 0)
                {
                    Array.Copy(_sendBuffer, len, _swapBuffer, 0, _sendSize);
                    Array.Copy(_swapBuffer, 0, _sendBuffer, 0, _sendSize);
                }
            }

        }

        public void OnError()
        {
            // A full Disconnect that clears queues and counters. OnException below only closes the
            // socket and leaves them untouched.
            Log.E("连接错误！");
            Disconnect();
        }

        public void OnException(SocketException se)
        {
            Log.e(se.Message, se);
            _sockConn.Disconnect();
        }
    }
}
