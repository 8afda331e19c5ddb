/*
 * Groups ball drop rows, each holding a ball group id, ball id, hurt and rate. DropData returns a
 * new array copied from the list, or an empty array when the list is null.
 */
using System.Collections.Generic;

public class BallDropGroupData
{
    List<BallDropRateData> mDropData = new List<BallDropRateData>();

    public BallDropGroupData(int groupId)
    {

    }
    public BallDropRateData[] DropData
    {
        get
        {
            if (mDropData == null)
                return new BallDropRateData[0];

            return mDropData.ToArray();
        }
    }
}

public class BallDropRateData
{
    public int ballGroupId;
    public int ballId;
    public int hurt;
    public int rate;
}
