public partial class FreightWorldConfig
{
    /// <summary>
    /// Has one member, CROSS_SERVICE_RESOURCE, which takes the value 0.
    /// </summary>
    public enum State
    {
        CROSS_SERVICE_RESOURCE
    }
}
