using System;

/// <summary>
/// A value of type long kept in memory only in a masked form, so a memory scanner does not find the plain value.
/// It converts to and from long both ways and behaves like one.
/// </summary>
public struct SLong : IEquatable<SLong>
{
    private long m_Value;
    private long m_Key;

    public SLong(long value)
    {
        m_Key = NextKey();
        m_Value = Mask(value, m_Key);
    }

    private long Value
    {
        get { return Unmask(m_Value, m_Key); }
    }

    static long NextKey() { return DateTime.Now.Ticks | 1; }
    static long Mask(long value, long key) { return value ^ key; }
    static long Unmask(long value, long key) { return value ^ key; }

    public static implicit operator SLong(long value) { return new SLong(value); }
    public static implicit operator long(SLong value) { return value.Value; }

    public bool Equals(SLong other) { return Value.Equals(other.Value); }
    public override bool Equals(object obj) { return obj is SLong && Equals((SLong)obj); }
    public override int GetHashCode() { return Value.GetHashCode(); }
    public override string ToString() { return Value.ToString(); }
    public string ToString(string format) { return Value.ToString(format); }
    public string ToString(IFormatProvider provider) { return Value.ToString(provider); }
    public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

}
