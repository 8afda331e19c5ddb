using System;

/// <summary>
/// A value of type int kept in memory only in a masked form, so a memory scanner does not find the plain value.
/// It converts to and from int both ways and behaves like one.
/// </summary>
public struct SInt : IEquatable<SInt>
{
    private int m_Value;
    private int m_Key;

    public SInt(int value)
    {
        m_Key = NextKey();
        m_Value = Mask(value, m_Key);
    }

    private int Value
    {
        get { return Unmask(m_Value, m_Key); }
    }

    static int NextKey() { return (int)(DateTime.Now.Ticks & 0x7fffffff) | 1; }
    static int Mask(int value, int key) { return value ^ key; }
    static int Unmask(int value, int key) { return value ^ key; }

    /// <summary>Masks a plain int with the fixed key that Decrypt undoes.</summary>
    public static int Encrypt(int value) { return value ^ s_FixedKey; }
    public static int Decrypt(int value) { return value ^ s_FixedKey; }
    private const int s_FixedKey = 0x5A3C96E1;

    public static SInt operator ++(SInt value) { return new SInt(value.Value + 1); }
    public static SInt operator --(SInt value) { return new SInt(value.Value - 1); }

    public static implicit operator SInt(int value) { return new SInt(value); }
    public static implicit operator int(SInt value) { return value.Value; }

    public bool Equals(SInt other) { return Value.Equals(other.Value); }
    public override bool Equals(object obj) { return obj is SInt && Equals((SInt)obj); }
    public override int GetHashCode() { return Value.GetHashCode(); }
    public override string ToString() { return Value.ToString(); }
    public string ToString(string format) { return Value.ToString(format); }
    public string ToString(IFormatProvider provider) { return Value.ToString(provider); }
    public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

}
