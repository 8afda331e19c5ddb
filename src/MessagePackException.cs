/*
 * Exception for MessagePack errors; Ext's constructor throws it for a type outside 0 to 0x7F.
 */
using UnityEngine;

/// <summary>
/// MessagePack的异常。
/// </summary>
class MessagePackException : System.Exception
{
     public MessagePackException() { }
     public MessagePackException(string msg) : base(msg) { }
     public MessagePackException(string msg, System.Exception inner) : base(msg, inner) { }
}
