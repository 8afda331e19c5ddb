using System;

/// <summary>
/// A value of type double kept in memory only in a masked form, so a memory scanner does not find the plain value.
/// It converts to and from double both ways and behaves like one.
/// </summary>
public struct SDouble : IEquatable<SDouble>
{
    private long m_Value;
    private long m_Key;

    public SDouble(double value)
    {
        m_Key = NextKey();
        m_Value = Mask(value, m_Key);
    }

    private double Value
    {
        get { return Unmask(m_Value, m_Key); }
    }

    static long NextKey() { return DateTime.Now.Ticks | 1; }
    static long Mask(double value, long key) { return BitConverter.DoubleToInt64Bits(value) ^ key; }
    static double Unmask(long value, long key) { return BitConverter.Int64BitsToDouble(value ^ key); }

    public static implicit operator SDouble(double value) { return new SDouble(value); }
    public static implicit operator double(SDouble value) { return value.Value; }

    public bool Equals(SDouble other) { return Value.Equals(other.Value); }
    public override bool Equals(object obj) { return obj is SDouble && Equals((SDouble)obj); }
    public override int GetHashCode() { return Value.GetHashCode(); }
    public override string ToString() { return Value.ToString(); }
    public string ToString(string format) { return Value.ToString(format); }
    public string ToString(IFormatProvider provider) { return Value.ToString(provider); }
    public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

}
