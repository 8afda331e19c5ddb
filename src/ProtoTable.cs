namespace ProtoTable
{
    /// <summary>
    /// Life states of a role table row: a role whose Life is below Alive (0) is not released, as
    /// UIFellowListPage drops the roles whose Life is below 0.
    /// </summary>
    public class RoleTable
    {
        public class eLife
        {
            public const int Alive = 0;
        }
    }
}
