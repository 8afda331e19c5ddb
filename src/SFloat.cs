using System;

/// <summary>
/// A value of type float kept in memory only in a masked form, so a memory scanner does not find the plain value.
/// It converts to and from float both ways and behaves like one.
/// </summary>
public struct SFloat : IEquatable<SFloat>
{
    private int m_Value;
    private int m_Key;

    public SFloat(float value)
    {
        m_Key = NextKey();
        m_Value = Mask(value, m_Key);
    }

    private float Value
    {
        get { return Unmask(m_Value, m_Key); }
    }

    static int NextKey() { return (int)(DateTime.Now.Ticks & 0x7fffffff) | 1; }
    static int Mask(float value, int key) { return BitConverter.ToInt32(BitConverter.GetBytes(value), 0) ^ key; }
    static float Unmask(int value, int key) { return BitConverter.ToSingle(BitConverter.GetBytes(value ^ key), 0); }

    public static implicit operator SFloat(float value) { return new SFloat(value); }
    public static implicit operator float(SFloat value) { return value.Value; }

    public bool Equals(SFloat other) { return Value.Equals(other.Value); }
    public override bool Equals(object obj) { return obj is SFloat && Equals((SFloat)obj); }
    public override int GetHashCode() { return Value.GetHashCode(); }
    public override string ToString() { return Value.ToString(); }
    public string ToString(string format) { return Value.ToString(format); }
    public string ToString(IFormatProvider provider) { return Value.ToString(provider); }
    public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

}
