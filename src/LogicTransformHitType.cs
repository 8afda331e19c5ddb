public enum LogicTransformHitType
{
    /// <summary>
    /// Values are explicit and may be stored in data.
    /// </summary>
    Cylinder = 0,
    Box = 1,
    Sphere = 2
}
