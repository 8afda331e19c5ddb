/*
 * Serializes primitives and strings into a growable byte array, with a single cursor used for both
 * writing and reading. Every Put writes at pos, advances it and raises size to the furthest byte
 * written, growing the buffer by doubling up to a fixed maximum. Every Get reads at pos and
 * advances it. A writer calls Flip or Rewind before the packet is read or sent, and GetData copies
 * out the first Size bytes. Values go through BitConverter and so use the machine's byte order,
 * and strings carry a 16-bit byte-count prefix.
 */
using System;
using System.Text;

namespace LORLEREN.Net.Simple
{
    /// <summary>
    /// 简单的封包类
    /// </summary>
    public class Packet
    {
        //默认包长
        public const int PACKET_DEFAULT_LEN = 256;
        /// <summary>
        /// A hard cap of 1 MiB applies both to the initial buffer and to any later growth.
        /// </summary>
        public const int PACKET_MAX_LEN = 1048576;//1024kb
        protected byte[] buffer;
        /// <summary>
        /// The cursor is shared by reads and writes; size marks the end of valid data, which can be
        /// less than the buffer length.
        /// </summary>
        protected int pos;
        protected int size;

        public Packet()
        {
            pos = 0;
            size = 0;
            buffer = new byte[PACKET_DEFAULT_LEN];
        }
        public Packet( int length)
        {
            if (length > PACKET_MAX_LEN)
            {
                throw( new Exception("init len is larger than max length: "+PACKET_MAX_LEN));
            }
            pos = 0;
            size=0;
            buffer = new byte[length];
        }
        /// <summary>
        /// The caller's array becomes the buffer itself with no copy, so the packet starts full
        /// (Size equals its length) with the cursor at the start for reading.
        /// </summary>
        public Packet(byte[] bytes)
        {
            if (bytes.Length > PACKET_MAX_LEN)
            {
                throw( new Exception("byte array is larger than max length:"+PACKET_MAX_LEN));
            }
            pos = 0;
            buffer = bytes;
            size = bytes.Length;
        }
        /// <summary>
        /// The caller must keep length within the array's length, because it becomes Size directly.
        /// </summary>
        public Packet(byte[] bytes, int length)
        {
            if (length > PACKET_MAX_LEN)
            {
                throw( new Exception("init len is larger than max length: "+PACKET_MAX_LEN));
            }
            pos = 0;
            buffer = bytes;
            size = length;

        }
        public Packet(byte[] bytes, int index, int length)
        {
            if (length > PACKET_MAX_LEN)
            {
                throw( new Exception("init len is larger than max length: "+PACKET_MAX_LEN));
            }
            // Here length is an end offset, not a count: the cursor starts at index and reading
            // ends at length, so index must lie in [0, length).
            if (index < 0 || index >= length)
            {
                throw( new Exception("invalid index of bytes, index: "+index));
            }
            buffer = bytes;
            pos = index;
            size = length;
        }
        /// <summary>
        /// 当前读取位置
        /// </summary>
        public int Position
        {
            get { return pos; }
            set
            {
                //这里不强制检查当前是否达到上限
                pos = value;
            }
        }
        /// <summary>
        /// 当前数据包的长度
        /// </summary>
        public int Size { get { return size; } }

        /// <summary>
        /// 当前封包的容量
        /// </summary>
        public int Capability { get { return buffer.Length; } }

        /// <summary>
        /// 还可以读取的长度
        /// </summary>
        public int Remaining { get { return size - pos; } }

        /// <summary>
        /// 返回一个buffer中的引用
        /// </summary>
        public byte[] Buffer {get{ return buffer;}}

        /// <summary>
        /// 清掉之前多余的空间
        /// </summary>
        public void Flip()
        {
            // Turns a just-written packet into a readable one: everything written so far becomes
            // the valid data, and reading restarts at the beginning.
            size = pos;
            pos = 0;
        }

        /// <summary>
        /// 倒回去自己重读，通常是重用
        /// </summary>
        public void Rewind()
        {
            // Unlike Flip, this keeps Size, so the full content can be read or sent again.
            pos = 0;
        }

        /// <summary>
        /// Keeps the buffer and its capacity; only the cursor and the length are reset.
        /// </summary>
        public void Clear()
        {
            pos = 0;
            size = 0;
        }

        public bool End()
        {
            if (pos == size)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 返回一个重新compact范围内的数据引用
        /// </summary>
        /// <returns></returns>
        public byte[] GetData()
        {
            // Always copies from offset 0 regardless of the cursor, so the result is the whole
            // valid content.
            byte[] bytes = new byte[size];
            Array.Copy(buffer, bytes, size);
            return bytes;
        }
        /// <summary>
        /// 写入一段二进制
        /// </summary>
        /// <param name="bytes"></param>
        public void PutBytes(byte[] bytes)
        {
            EnsureCapacity(bytes.Length);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        public void GetBytes(byte[] dest)
        {
            GetBytes(dest, 0, dest.Length);
        }
        /// <summary>
        /// Reads check neither Size nor Remaining; Array.Copy throws only when the buffer's own
        /// length would be exceeded.
        /// </summary>
        public void GetBytes(byte[] dest, int start, int length)
        {
            Array.Copy(buffer, pos, dest, start, length);
            pos += length;
        }

        /// <summary>
        /// 写入一个布尔值
        /// 布尔值写入数据包前被转化为二进制
        /// </summary>
        /// <param name="value"></param>
        public void PutBool(bool value)
        {
            EnsureCapacity(1);
            // BitConverter produces one byte for a bool, and GetBool treats any nonzero byte as
            // true.
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        /// <summary>
        /// 读取一个布尔值
        /// 二进制被转化为布尔值
        /// </summary>
        /// <returns></returns>
        public bool GetBool()
        {
            bool val = BitConverter.ToBoolean(buffer, pos);
            pos += 1;
            return val;
        }

        /// <summary>
        /// 写入一个16位整数
        /// 16位整数写入数据包前被转化为二进制
        /// </summary>
        /// <param name="value"></param>
        public void PutShort(short value)
        {
            EnsureCapacity(2);
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        /// <summary>
        /// 读取一个16位整数
        /// 二进制被转化为16位整数
        /// </summary>
        /// <returns></returns>
        public short GetShort()
        {
            short val = BitConverter.ToInt16(buffer, pos);
            pos += 2;
            return val;
        }

        /// <summary>
        /// 写入一个32位整数
        /// 32位整数写入数据包前被转化为二进制
        /// </summary>
        /// <param name="value"></param>
        public void PutInt(int value)
        {
            EnsureCapacity(4);
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        /// <summary>
        /// 读取一个32位整数
        /// 二进制被转化为32位整数
        /// </summary>
        /// <returns></returns>
        public int GetInt()
        {
            int val = BitConverter.ToInt32(buffer, pos);
            pos += 4;
            return val;
        }

        /// <summary>
        /// 写入一个64位整数
        /// 64位整数写入数据包前被转化为二进制
        /// </summary>
        /// <param name="value"></param>
        public void PutLong(long value)
        {
            EnsureCapacity(8);
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        /// <summary>
        /// 读取一个64位整数
        /// 二进制被转化为64位整数
        /// </summary>
        /// <returns></returns>
        public long GetLong()
        {
            long val = BitConverter.ToInt64(buffer, pos);
            pos += 8;
            return val;
        }

        /// <summary>
        /// 写入一个浮点数
        /// 浮点数写入数据包前被转化为二进制
        /// </summary>
        /// <param name="value"></param>
        public void PutFloat(float value)
        {
            EnsureCapacity(4);
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        /// <summary>
        /// 读取一个浮点数
        /// 二进制被转化为浮点数
        /// </summary>
        /// <returns></returns>
        public float GetFloat()
        {
            float val = BitConverter.ToSingle(buffer, pos);
            pos += 4;
            return val;
        }

        /// <summary>
        /// 写入一个双字浮点数
        /// 双字浮点数写入数据包前被转化为二进制
        /// </summary>
        /// <param name="value"></param>
        public void PutDouble(double value)
        {
            EnsureCapacity(8);
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        /// <summary>
        /// 读取一个双字浮点数
        /// 二进制被转化为双字浮点数
        /// </summary>
        /// <returns></returns>
        public double GetDouble()
        {
            double val = BitConverter.ToDouble(buffer, pos);
            pos += 8;
            return val;
        }

        /// <summary>
        /// 写入一个字符串
        /// 字符串写入数据包前被转化为二进制，带入一个有符号短整型存储实际长度
        /// </summary>
        /// <param name="value"></param>
        public void PutString(string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }
            //将length变成byte[]
            short length = (short)(System.Text.Encoding.UTF8.GetByteCount(value));
            // Reserves room for the prefix and the text together, so the nested PutShort's own
            // capacity check passes without growing again.
            EnsureCapacity(2 + length);
            PutShort(length);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            Array.Copy(bytes, 0, buffer, pos, bytes.Length);
            pos += bytes.Length;
            if (size < pos)
            {
                size = pos;
            }
        }
        /// <summary>
        /// 读取一个字符串
        /// 二进制被转化为字符串，以一个有符号短整数存储的长度为依据读取实际长度
        /// </summary>
        /// <returns></returns>
        public string GetString()
        {
            short length = GetShort();
            // A zero prefix returns at once; the cursor has still moved past the two prefix bytes.
            if (length == 0)
            {
                return string.Empty;
            }
            string val = Encoding.UTF8.GetString(buffer, pos, length);
            pos += length;
            return val;
        }

        /// <summary>
        /// 确保空间大小
        /// </summary>
        /// <param name="increament">将要增加的数据量</param>
        private void EnsureCapacity(int increament)
        {
            // Space is measured from the cursor rather than from Size, because the next write
            // lands at pos.
            if (Capability - Position >= increament)
            {
                return;
            }
            int requiredCap = Position + increament;
            if (requiredCap > PACKET_MAX_LEN)
            {
                throw (new Exception("required buffer is too long to pck max length: " + PACKET_MAX_LEN));
            }

            // Example: with capacity 256 and the cursor at 250, an 8-byte write needs 258, which
            // fits in double the capacity, so the new buffer is 512. A 600-byte write at the same
            // point needs 850 and gets exactly 850.
            int newLen = requiredCap <= Capability * 2 ? Capability * 2 : requiredCap;
            newLen = requiredCap <= PACKET_MAX_LEN ? newLen : PACKET_MAX_LEN;

            byte[] newBuf = new byte[newLen];
            // Only the first size bytes are carried over; any bytes beyond Size in the old buffer
            // are dropped.
            Array.Copy(buffer, newBuf, size );
            buffer = newBuf;
        }
    }
}
