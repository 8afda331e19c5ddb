/// <summary>
/// Guild event code whose single member, TraningChange, is the number 7310006.
/// </summary>
public enum CEGuildEvent
{
    TraningChange = 7310006
}
