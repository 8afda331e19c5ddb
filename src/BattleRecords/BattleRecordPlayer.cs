/*
 * Declares BattleRecordPlayer in the BattleRecords namespace with no members.
 */
namespace BattleRecords
{
    public class BattleRecordPlayer
    {
    }
}
