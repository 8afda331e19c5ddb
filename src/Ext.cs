/*
 * Holds a MessagePack extension value: a type code from 0 to 0x7F, otherwise MessagePackException
 * is thrown, and a private copy of the first length bytes of data.
 */
using UnityEngine;
using System;
using System.Text;

class Ext
{
     private int mType;
     private byte[] mData;

     public Ext(int type, byte[] data, int length)
     {
          if (type < 0 || type > 0x7F) throw new MessagePackException(string.Format("[ Ext ]Unknown type:{0}.", type));
          mType = type;
          mData = new byte[length];
          Array.Copy(data, 0, mData, 0, length);
     }

     public byte[] Data { get { return mData; } }
     public int Type { get { return mType; } }

     public override string ToString()
     {
          var sb = new StringBuilder();
          sb.Append(string.Format("Ext(Type:{0},Data:", mType));
          // Shows at most eight bytes, so data 1 through 10 prints as 1 2 3 4 5 6 7 8...
          for (int i = 0; i < Mathf.Min(mData.Length, 8); i++)
          {
               if (i > 0)
                    sb.Append(" ");
               sb.Append(mData[i]);
          }
          if (mData.Length > 8)
               sb.Append("...");
          return sb.ToString();
     }
}
