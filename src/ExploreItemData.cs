/*
 * Maps grid cells to ids and screen positions. Columns come in pairs that share seven ids: odd
 * columns hold rows 1 to 3 and even columns rows 1 to 4. The two constructors convert in opposite
 * directions.
 */
using UnityEngine;

public class ExploreItemData
{
    private int mID;
    private Vector2 mPosition;
    private ExploreItemData mPreviousItem;
    private ExploreItemData mNextItem;
    private int mState;
    private int mEventType;

    public ExploreItemData(int x, int y)
    {
        // Column pair index times 7 plus row offset. Column 3, row 1 gives 7.
        mID = (x - 1) / 2 * 7 + y - 1;
        int posX = -484 + (x - 1) * 121;
        int posY = 0;
        if (x % 2 != 0)
        {
            posY = 109 - (y - 1) * 110;
        }
        else
        {
            // Even columns follow the three cells of the odd column before them. Column 2, row 4
            // gives 0 + 3 + 3 = 6.
            mID += 3;
            posY = 164 - (y - 1) * 110;
        }
        mPosition = new Vector2(posX, posY);
    }
    public ExploreItemData(int id)
    {
        mID = id;
        // Reverses the mapping. Id 6 gives (7 / 7) * 2 = 2, and remainder 0 takes neither branch,
        // so the cell is column 2, row 4.
        int x = (id + 1) / 7 * 2;
        int y = 4;
        if ((id + 1) % 7 > 3)
        {
            x += 2;
            y = (id + 1) % 7 - 3;
        }
        else if ((id + 1) % 7 > 0 && (id + 1) % 7 <= 3)
        {
            x++; 
            y = (id + 1) % 7;
        }
        // Columns are 121 apart starting at -484, rows 110 apart, and even columns sit 55 higher.
        // Column 2, row 4 is at (-363, -166).
        int posX = -484 + (x - 1) * 121;
        int posY = 0;
        if (x % 2 != 0)
        {
            posY = 109 - (y - 1) * 110;
        }
        else
        {
            posY = 164 - (y - 1) * 110;
        }
        mPosition = new Vector2(posX, posY);
    }
    public int ID
    {
        get { return mID; }
        set { mID = value; }
    }
    public Vector2 Position
    {
        get { return mPosition; }
    }
    public ExploreItemData PreviousItem
    {
        get
        {
            return mPreviousItem;
        }
        set
        {
            mPreviousItem = value;
        }
    }
    public ExploreItemData NextItem
    {
        get
        {
            return mNextItem;
        }
        set
        {
            mNextItem = value;
        }
    }
    public int State
    {
        get
        {
            return mState;
        }
        set
        {
            mState = value;
        }
    }
    public int EventType
    {
        get
        {
            return mEventType;
        }
        set
        {
            mEventType = value;
        }
    }
}
