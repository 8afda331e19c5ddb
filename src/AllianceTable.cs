public partial class AllianceTable
{
    /// <summary>
    /// Structure ids; BUILD is the only member, with the implicit value zero.
    /// </summary>
    public enum eStructureID
    {
        BUILD
    }
}
