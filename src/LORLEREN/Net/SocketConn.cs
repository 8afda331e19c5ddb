/*
 * Wraps one asynchronous TCP socket in a small connection state machine. Connect or Reconnect
 * start a non-blocking connect, and the completion, send and receive callbacks may arrive on other
 * threads. Actions that reach the handler's connect and disconnect methods are not run there.
 * EndConnect and Disconnect store them in _onConnected and _onDisconnected, and Update runs them
 * on the caller's thread. Every callback compares the socket it was started with against the
 * current _sock, so results from a replaced or closed socket are ignored. Received bytes stay in
 * an internal buffer until the handler pulls them with CopyReceiveData. Update disconnects when no
 * connect, send or receive has succeeded within the timeout.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace LORLEREN.Net
{
    public class SocketConn
    {
        //连接名
        private string _name;
        /// <summary>
        /// Set only by a successful normal Connect, and required by Reconnect.
        /// </summary>
        private string _lastHost;
        //使用的端口号
        private int _lastPort;
        private Socket _sock;

        private ESocketState _state;

        //发送完成判断变量
        public bool ReadyForSend { private set; get; }

        //Handler
        private ISocketHandler _handler;

        //连接和断开的函数
        private Action _onConnected;
        private Action _onDisconnected;


        //上一次收发的时间
        private long _lastAliveTime;


        //缓存
        private byte[] _recvBuffer = new byte[ 1024 * 1024 ];
        /// <summary>
        /// The number of received bytes not yet handed to the handler; zero means nothing is
        /// pending.
        /// </summary>
        private int _data_length;

        //连接超时
        private float _connectTimeOut = 5;

        //构造函数
        public SocketConn(string name = "")
        {
            _name = name;
            _state = ESocketState.Disconnected;
            ReadyForSend = false;
        }

        //属性
        public ESocketState State
        {
            get
            {
                return _state;
            }
        }

        //注册Handler
        public void RegHandler(ISocketHandler handler)
        {
            _handler = handler;
        }
        public void Connect(string host, int port, float timeout = 5)
        {
            if (_state != ESocketState.Disconnected)
            {
                Disconnect();
            }
            _state = ESocketState.Connecting;
            _connectTimeOut = timeout;


            String ipStr = string.Empty;
            AddressFamily addressFamily = AddressFamily.InterNetwork;
            // Fills the address string and the address family used below, so the socket is created
            // for that family.
            MeltaNo.TPUnityProtocol.Instance.getIPType(host, port.ToString(), out ipStr, out addressFamily);
            
            try
            {
                _sock = new Socket(addressFamily, SocketType.Stream, ProtocolType.Tcp);

                //无法禁用Nagle算法，通过设置NoDelay属性达成相同效果
                _sock.NoDelay = true;
                Log.w("Begin connect to Socket AddressFamily :" + addressFamily.ToString()+"ServerIp:"+ipStr + ", Port:"+port + ", _lastAliveTime:"+ DateTime.UtcNow.Ticks);
                // The socket travels in the state object so EndConnect can tell whether this
                // attempt is still the current one; host and port ride along so they can be
                // remembered on success.
                _sock.BeginConnect( ipStr, port, new AsyncCallback( EndConnect ), new object[]{ host, port, _sock} );
                // Starts the inactivity clock at the connect attempt, so Update also times out a
                // connect that never completes.
                _lastAliveTime = DateTime.UtcNow.Ticks;
            }
            catch ( SocketException e )
            {
                Log.OutputException( e );
                Disconnect( );
                return ;
            }
        }

        public void Reconnect()
        {
            if ( string.IsNullOrEmpty( _lastHost ) )
            {
                throw ( new Exception("cannot reconnect, last EndPoint is null") );
            }
            if ( _state != ESocketState.Disconnected )
            {
                Disconnect();
            }
            _state = ESocketState.Reconnecting;

            String ipStr = string.Empty;
            AddressFamily addressFamily = AddressFamily.InterNetwork;
            MeltaNo.TPUnityProtocol.Instance.getIPType(_lastHost, _lastPort.ToString(), out ipStr, out addressFamily);
            
            try
            {
                _sock = new Socket(addressFamily, SocketType.Stream, ProtocolType.Tcp);

                //无法禁用Nagle算法，通过设置NoDelay属性达成相同效果
                _sock.NoDelay = true;
                Log.d("Begin connect to Socket AddressFamily :" + addressFamily.ToString()+"ServerIp:" + _lastHost + ", Port:" + _lastPort);
                _sock.BeginConnect( ipStr, _lastPort, new AsyncCallback( EndConnect ), new object[]{ _lastHost, _lastPort, _sock} );
                _lastAliveTime = DateTime.UtcNow.Ticks;
            }
            catch ( SocketException e )
            {
                Log.e( e.Message, e );
                Disconnect();
                return ;
            }
        }

        private void EndConnect( IAsyncResult async )
        {
            Log.d( "EndConnect!" );
            try
            {
                object[] objs = async.AsyncState as object[];
                // A connect that finishes after Disconnect or after a newer Connect refers to a
                // different socket and is dropped.
                if (ReferenceEquals(objs[2] as Socket, _sock))
                {
                    if (_sock == null)
                        return;
                    if (_state != ESocketState.Connecting && _state != ESocketState.Reconnecting)
                        return;
                    _sock.EndConnect(async);
                    if (_state == ESocketState.Reconnecting)
                    {
                        if (_handler != null)
                        {
                            // The reconnect branch keeps the stored endpoint and arranges
                            // OnReconnect instead of OnConnect. In both branches the first receive
                            // starts only when Update runs this action.
                            _onConnected = () =>
                            {
                                _handler.OnReconnect();
                                _data_length = 0;
                                _sock.BeginReceive(_recvBuffer, 0, _recvBuffer.Length, SocketFlags.None, new AsyncCallback(OnRecvData), _sock);
                            };
                        }
                    }
                    else//正常连接
                    {
                        if (_handler != null)
                        {
                            _onConnected = () =>
                            {
                                _handler.OnConnect();
                                _data_length = 0;
                                _sock.BeginReceive(_recvBuffer, 0, _recvBuffer.Length, SocketFlags.None, new AsyncCallback(OnRecvData), _sock);
                            };
                        }
                        // Remembered only here, so Reconnect always targets the last endpoint
                        // reached by a normal Connect.
                        _lastHost = (string)objs[0];
                        _lastPort = (int)objs[1];
                    }
                    _state = ESocketState.Connected;
                    ReadyForSend = true;
                    _lastAliveTime = DateTime.UtcNow.Ticks;
                }
                else
                {
                    return;
                }
            }
            catch ( Exception e )
            {
                // Any connect failure, including one thrown by EndConnect, closes the socket and
                // schedules the disconnect event.
                Log.OutputException( e );
                Disconnect();
                return ;
            }
        }

        private void OnSendData( IAsyncResult ar )
        {        
            try
            {
                if (!ReferenceEquals(ar.AsyncState as Socket, _sock))
                {
                    return;
                }
                if ( _sock != null )
                {
                    // A zero-byte send completion is treated as a dropped connection; a successful
                    // one re-enables sending and refreshes the inactivity clock.
                    int dataLen = _sock.EndSend(ar);
                    if (dataLen <= 0)
                    {
                        Disconnect();
                    }
                    else
                    {
                        ReadyForSend = true;
                        _lastAliveTime = DateTime.UtcNow.Ticks;
                    }
                }

                
            }
            catch ( Exception e )
            {
                Log.OutputException (e);
            }
        }

        private void OnRecvData( IAsyncResult ar )
        {
            try
            {
                // Receives that complete after a disconnect or on a replaced socket are ignored,
                // which also ends that receive loop.
                if (State != ESocketState.Connected)
                {
                    return;
                }

                if (!ReferenceEquals(ar.AsyncState as Socket, _sock))
                {
                    return;
                }

                if ( _sock != null)
                {
                    // EndReceive returning 0 means the peer closed; with nothing else pending,
                    // that disconnects.
                    _data_length += _sock.EndReceive( ar );

                    if ( _data_length <= 0 )
                    {
                        Disconnect();
                    }
                    else
                    {
                        if ( _handler != null )
                        {
                            // The handler copies the bytes out synchronously through
                            // CopyReceiveData; the count then resets, so the next receive fills
                            // from offset 0.
                            _handler.OnRecv();
                            _data_length = 0;
                        }
                        //收到，回复时间
                        _lastAliveTime = DateTime.UtcNow.Ticks;
                        _sock.BeginReceive(_recvBuffer,  _data_length,  _recvBuffer.Length - 1, SocketFlags.None, new AsyncCallback(OnRecvData), _sock);
                    }
                }
            }
            catch ( Exception e )
            {
                Log.OutputException( e );
                Disconnect();
            }
        }

        public void Disconnect(bool ignoreEvent = false)
        {
            Log.W("SocketConn Disconnect");
            if ( _sock != null )
            {
                // Marked Disconnecting first, so a receive completing during shutdown sees a
                // non-connected state and stops.
                _state = ESocketState.Disconnecting;
                try
                {
                    _sock.Shutdown(SocketShutdown.Both);
                }
                catch ( SocketException )
                {

                }
                finally
                {
                    // Shutdown errors on a broken socket are ignored, and this close in finally
                    // always runs and drops the socket.
                    _sock.Close(0);
                    _sock = null;
                }
            }

            if ( !ignoreEvent && _handler != null )
            {
                // Scheduled rather than called, so OnDisconnect runs on the next Update on the
                // caller's thread; ignoreEvent suppresses it.
                _onDisconnected = () =>
                {
                    _handler.OnDisconnect();
                };
            }

            _state = ESocketState.Disconnected;
            ReadyForSend = false;
            _data_length =  0;
            _lastAliveTime = 0;
        }

        public void Update()
        {
            // Connect actions run before disconnect actions, and each is cleared after running so
            // it fires once.
            if ( _onConnected != null )
            {
                _onConnected();
                _onConnected = null;
            }

            if ( _onDisconnected != null )
            {
                _onDisconnected();
                _onDisconnected = null;
            }


            //检查连接超时time ticks是100纳秒
            if (_lastAliveTime > 0)
            {
                DateTime dateTime = DateTime.UtcNow;
                // Ticks are 100 ns, so there are 10,000,000 per second, and a 10 s timeout gives
                // 100,000,000 ticks. The cast truncates the timeout before multiplying, so 5.5 s
                // acts as 5 s.
                if (dateTime.Ticks - _lastAliveTime > (long)_connectTimeOut * 10 * 1000000)
                {
                    Log.W("连接超时，主动断开, 距上次收发数据时间：{0}, _lastAliveTime:{1}, DateTime.UtcNow:{2}", (DateTime.UtcNow.Ticks - _lastAliveTime) / (1000000 *10), _lastAliveTime, DateTime.UtcNow.Ticks);
                    Disconnect();
                    return;
                }
            }
            
        }



        /// <summary>
        /// Copies the pending received bytes into dest at start and returns their count. The caller
        /// must have room for them, and OnRecvData resets the count after the handler returns.
        /// </summary>
        public int CopyReceiveData(byte[] dest, int start )
        {
            if (_data_length > 0)
            {
                Array.Copy(_recvBuffer, 0, dest, start, _data_length);
            }
            return _data_length;
        }
            
        public int Send( byte[] data, int start, int length )
        {
            // Blocks further sends until OnSendData completes; the return value is the requested
            // length, not a count confirmed by the socket.
            ReadyForSend = false;
            _sock.BeginSend(data, start, length, SocketFlags.None, new AsyncCallback(OnSendData), _sock );
            return length;
        }


    }
}
