using UnityEngine.UI;

/// <summary>
/// An outline on a label that covers only the characters from StartIndex up to EndIndex, so one
/// tagged span of the text stands out.
/// </summary>
public class UIOutline : Outline
{
    public int StartIndex;
    public int EndIndex;
}
