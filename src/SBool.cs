using System;

/// <summary>
/// A value of type bool kept in memory only in a masked form, so a memory scanner does not find the plain value.
/// It converts to and from bool both ways and behaves like one.
/// </summary>
public struct SBool : IEquatable<SBool>
{
    private int m_Value;
    private int m_Key;

    public SBool(bool value)
    {
        m_Key = NextKey();
        m_Value = Mask(value, m_Key);
    }

    private bool Value
    {
        get { return Unmask(m_Value, m_Key); }
    }

    static int NextKey() { return (int)(DateTime.Now.Ticks & 0x7ffffffe); }
    static int Mask(bool value, int key) { return (value ? 1 : 0) ^ key; }
    static bool Unmask(int value, int key) { return (value ^ key) != 0; }

    public static implicit operator SBool(bool value) { return new SBool(value); }
    public static implicit operator bool(SBool value) { return value.Value; }

    public bool Equals(SBool other) { return Value.Equals(other.Value); }
    public override bool Equals(object obj) { return obj is SBool && Equals((SBool)obj); }
    public override int GetHashCode() { return Value.GetHashCode(); }
    public override string ToString() { return Value.ToString(); }

}
