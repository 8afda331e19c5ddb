namespace SelreNo
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;

    /// <summary>
    ///     Socket事件回调的数据包装类。
    /// </summary>
    public class SocketEventData
    {
        public SocketEventData(SelreNoCallback callback, JSONObject data)
        {
            this.data = data;
            this.callback = callback;
        }

        public SelreNoCallback callback;

        public JSONObject data;
    }

    public class SocketEventObjData
    {
        public SocketEventObjData(SelreNoObjCallback callback, object data)
        {
            this.callback = callback;
            this.data = data;
        }

        public SelreNoObjCallback callback;

        public object data;
    }

    /// <summary>
    ///     Socket事件。
    /// </summary>
    public class SocketEvent
    {
        #region Properties

        /// <summary>
        /// An event built this way has no callback, so Execute only logs it.
        /// </summary>
        public SocketEvent(SocketEventType type)
        {
            this.type = type;
            data = null;
            objData = null;
        }

        public SocketEvent(SocketEventType type, SelreNoCallback callback, JSONObject data)
        {
            this.type = type;
            this.data = new SocketEventData(callback, data);
            objData = null;
        }

        public SocketEvent(SocketEventType type, SelreNoObjCallback callback, object data)
        {
            this.type = type;
            this.data = null;
            objData = new SocketEventObjData(callback, data);
        }

        public SocketEventType Type
        {
            get
            {
                return type;
            }
        }

        public SocketEventData Data
        {
            get
            {
                return data;
            }
        }

        public SocketEventObjData ObjData
        {
            get
            {
                return objData;
            }
        }

        #endregion

        /// <summary>
        ///     事件的数据类型。
        /// </summary>
        private SocketEventType type;

        private SocketEventData data;
        private SocketEventObjData objData;

        /// <summary>
        /// The JSON pair is tried first; a pair whose callback is null does nothing and logs
        /// nothing.
        /// </summary>
        public void Execute()
        {
            if (data != null)
            {
                if (data.callback != null)
                {
                    data.callback(data.data);
                }
            }
            else if (objData != null)
            {
                if (objData.callback != null)
                {
                    objData.callback(objData.data);
                }
            }
            else
            {
                Log.E("Unknown socket event data:{0}, callback:{1}.", type, null);
            }
        }
    }

    /// <summary>
    ///     用于SOCKET异步操作的内部对象。
    /// </summary>
    internal class StateObject
    {
        /// <summary>
        /// The stream starts empty; buffer and body each get Client.RECV_BUFF_LEN bytes.
        /// </summary>
        public StateObject()
        {
            stream = new MemoryStream();
        }

        public Socket Sock;

        //读取，分包，消息号切割
        public byte[] buffer = new byte[Client.RECV_BUFF_LEN];

        //消息体
        public byte[] body = new byte[Client.RECV_BUFF_LEN];

        //消息长度
        public int BodyLength;

        //消息类型
        public GeminiMessageType type;

        public int mEncType;

        /// <summary> 异步接收标识 </summary>
        public int ar_id = 0;

        public MemoryStream stream;

        public bool ReceiveBody = false;

        public int swapNum;

        /// <summary>
        /// Keeps the bytes after stream.Position in a fresh stream so data already received for the
        /// next message is not lost; for example length 100 at position 60 carries 40 bytes.
        /// Counters and flags go back to zero, while buffer, body, type and mEncType are kept.
        /// </summary>
        public void Reset()
        {
            var len = (int)(stream.Length - stream.Position);
            var temp = new MemoryStream();
            if (len != 0)
            {
                temp.Write(stream.ToArray(), (int)stream.Position, len);
                stream.Dispose();
            }
            stream = temp;
            BodyLength = 0;
            ReceiveBody = false;
            ar_id = 0;
            swapNum = 0;
        }
    }

    /// <summary>
    ///     unicode 编码
    /// </summary>
    public class UnicodeUtil
    {
        /// <summary>
        ///     转换带\\u前缀的Unicode字符串原字符串，每次转换一个
        /// </summary>
        /// <param name="unicodeString">带\\u前缀的Unicode字符串，如\\u6211</param>
        public static string Convert(string unicodeString)
        {
            // Null or empty input gives an empty string, not null.
            if (string.IsNullOrEmpty(unicodeString))
            {
                return string.Empty;
            }

            string text = unicodeString;
            var regex = new Regex("\\\\u[0123456789abcdef]{4}", RegexOptions.IgnoreCase);
            MatchCollection matchs = regex.Matches(unicodeString);
            foreach (Match match in matchs)
            {
                // Replace changes every copy of the escape at once, so a repeated escape is
                // handled on its first match and later identical matches change nothing.
                text = text.Replace(match.Value, ConverUnicodeStringToChar(match.Value).ToString());
            }
            return text;
        }

        private static char ConverUnicodeStringToChar(string str)
        {
            var s = '\0';
            s = (char)int.Parse(str.Remove(0, 2), System.Globalization.NumberStyles.HexNumber);
            return s;
        }
    }
}
