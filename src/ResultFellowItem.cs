/*
 * A plain value that pairs an id with a prior level, prior experience and a level-up amount, all
 * set together by the constructor.
 */
using UnityEngine;
 
public struct ResultFellowItem
{
    public int Id;
    public int PreLevel;
    public int PreExp;
    public int LevelUp;

    public ResultFellowItem(int id, int preLevel, int preExp, int levelUp)
    {
        Id = id;
        PreLevel = preLevel;
        PreExp = preExp;
        LevelUp = levelUp;
    }
}
