/// <summary>
/// Two scale animations from the centre, numbered zero and one.
/// </summary>
public enum AnimaState
{
    ScaleToBig_Center_Out = 0,
    ScaleToSmall_Center_Out = 1
}
