/*
 * Drives one ship marker on the guild battle map, tied to a GuildBattleMemberData through
 * SetMember. Each Update moves the marker to the member's position, asks the optional canMove
 * delegate whether the step is allowed and undoes it if not, then calls onMove. The facing sprite
 * is picked from the move direction, with left-facing images made by mirroring the right-facing
 * ones. Dead members are removed, except the local player's ship, which stays faded with a marker.
 * CompareTo orders ships by vertical position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShipCtrl : MonoBehaviour, System.IComparable<ShipCtrl>
{
    /// <summary>
    /// Copied from the member in SetMember.
    /// </summary>
    public int ID;
    public delegate bool CanMoveD();
    private GuildBattleMemberData mMember;
    /// <summary>
    /// Direction codes returned by GetDir; the left variants reuse up, down or right sprites
    /// mirrored on x.
    /// </summary>
    private const int DirUpLeft = 1;
    private const int DirDownLeft = 2;
    private const int DirLeft = 3;
    private const int DirRight = 4;
    private const int DirUpRight = 5;
    private const int DirDownRight = 6;
    private const int DirNull = 0;
    [HideInInspector]
    public GuildBattleMemberData Member
    {
        get
        {
            return mMember;
        }
    }

    /// <summary>
    /// Badge children found by name in Start; SetFighting and SetFree switch them on and off.
    /// </summary>
    private GameObject Fighting;
    private GameObject Leader;
    private GameObject Die;
    private GameObject Kill;

    private RectTransform trans;

    /// <summary>
    /// Integer copies of the member's positions, updated only on the path where canMove is null.
    /// </summary>
    public int Pos_X;
    public int Pos_Y;
    public int OPos_X;
    public int OPos_Y;

    //船只UI 显示状态
    public bool StateShow { get; private set; }

    /// <summary>
    /// Optional check called after each position step; returning false rolls the member back to its
    /// previous position.
    /// </summary>
    public CanMoveD canMove;

    public UnityAction onMove;

    /// <summary>
    /// Returns the ShipCtrl already on the object, or adds one.
    /// </summary>
    public static ShipCtrl Get(GameObject go)
    {
        ShipCtrl sc = go.GetComponent<ShipCtrl>();
        if (sc == null)
        {
            sc = go.AddComponent<ShipCtrl>();
        }
        return sc;
    }


    public void SetMember(GuildBattleMemberData member)
    {
        // Links both ways, so the member can reach its controller through ShipController.
        mMember = member;
        mMember.ShipController = this;
        this.ID = member.ID;
    }


    void Start()
    {
        //设置船只可见，生成船只不会自动显示
        StateShow = true;
        trans = this.gameObject.GetComponent<RectTransform>();
        // A missing child makes Find return null and the .gameObject read throw; the error is
        // logged and the badges after it stay unassigned.
        try
        {
            Fighting = trans.Find("Fighting").gameObject;
            Leader = trans.Find("Leader").gameObject;
            Die = trans.Find("Die").gameObject;
            Kill = trans.Find("Kill").gameObject;

            Kill.SetActive(false);

            OnStateChange();
        }
        catch (System.Exception ex)
        {
            Log.e("error:{0}", ex.Message);
        }
        mMyID = (int)(GameMgr.Instance.LocalPlayerInfo.ID);
    }

    int mMyID = 0;
    int mCurDir = 0;
    /// <summary>
    /// Set by Destroy so that death is handled only once.
    /// </summary>
    bool mBeKilled = false;
    void Update()
    {
        if (!StateShow)
            return;
        //无member返回
        if (mMember == null)
            return;

        // Destroy clears mMember for other players' ships, which is why the null check is repeated
        // below.
        if (mMember.Alive == false && mBeKilled == false)
        {
            Destroy();
        }
        if (mMember == null || !mMember.NeedUpdatePos())
        {
            return;
        }
        float dt = Time.deltaTime;

        // The local player's ship keeps moving even after death.
        if (mMember.Alive == true || mMember.ID == mMyID)
        {
            if (canMove != null)
            {
                // OldPos is saved before the step so the step can be undone if canMove refuses it.
                Vector2 lastPos = mMember.OldPos;
                mMember.UpDatePos(dt);

                if (canMove())
                {
                    Move();
                }
                else
                {
                    mMember.RevertPos(lastPos);
                }
            }
            else
            {
                mMember.UpDatePos(dt);
                this.Move();
                OPos_X = (int)mMember.OldPos.x;
                OPos_Y = (int)mMember.OldPos.y;
                Pos_X = (int)mMember.Pos.x;
                Pos_Y = (int)mMember.Pos.y;
            }
        }
        else
        {
            // A dead member of another player whose State is 1 is removed once.
            if (mBeKilled)
                return;
            if (mMember.State == 1)
            {
                Destroy();
            }
        }
    }

    void Move()
    {
        if (this.gameObject != null)
        {
            SetDirImage();
            // The marker is placed at OldPos, not Pos; Pos minus OldPos is only used to pick the
            // facing.
            this.gameObject.transform.localPosition = mMember.OldPos;
            if (onMove != null)
            {
                onMove();
            }
        }
    }

    public void SetShipImage()
    {
        string shipName = GetIconName();
        // Uses the right-facing sprite without mirroring.
        shipName += "R";
        FillShipImg(shipName, false);
    }

    void SetDirImage()
    {
        int dir = GetDir();
        // Reloads the sprite only when the direction differs from mCurDir; DirNull empties the
        // name and leaves the current sprite.
        if (dir != mCurDir)
        {
            string shipName = GetIconName();
            bool needReverse = false;
            switch (dir)
            {
                case DirUpLeft:
                    shipName += "U";
                    needReverse = true;
                    break;
                case DirUpRight:
                    shipName += "U";
                    break;
                case DirDownLeft:
                    shipName += "D";
                    needReverse = true;
                    break;
                case DirDownRight:
                    shipName += "D";
                    break;
                case DirLeft:
                    shipName += "R";
                    needReverse = true;
                    break;
                case DirRight:
                    shipName += "R";
                    break;
                case DirNull:
                    shipName = string.Empty;
                    break;
            }
            if (shipName != string.Empty)
            {
                FillShipImg(shipName, needReverse);
            }
        }
    }

    void FillShipImg(string name, bool reverse)
    {
        Transform child = base.gameObject.transform.Find("Image");
        if (child != null)
        {
            Image image = child.GetComponent<Image>();
            if (image != null)
            {
                Sprite sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", name);
                if (sprite != null)
                {
                    image.sprite = sprite;
                    if (reverse)
                    {
                        // An x scale of -1 mirrors the image for left-facing directions.
                        image.transform.localScale = new Vector3(-1, 1, 1);
                    }
                    else
                    {
                        image.transform.localScale = Vector3.one;
                    }

                }
            }
        }
    }

    string GetIconName()
    {
        if (mMember != null)
        {
            int shipID = mMember.ShipID;
            // A ShipID of 0 is read as 501; with no member or no table row a fixed icon name is
            // returned.
            if (shipID == 0)
            {
                shipID = 501;
            }
            ItemTable table = DataTableMgr.Instance.GetItemTable(shipID);
            if (table != null)
            {
                return table.Icon;
            }
        }
        return "icon-0501";
    }

    /// <summary>
    /// Example: a move of (3, 4) normalizes to (0.6, 0.8); x is outside ±0.1 and y/x is about 1.33,
    /// above 0.25, so it returns DirUpRight. A move of (4, -0.5) gives y/x near -0.125, so
    /// DirRight.
    /// </summary>
    int GetDir()
    {
        if (mMember != null)
        {
            Vector2 dir = mMember.Pos - mMember.OldPos;
            dir.Normalize();
            // Near-vertical moves count as up-left or down-left; a zero move normalizes to zero
            // and returns DirNull.
            if (dir.x <= 0.1f && dir.x >= -0.1f)
            {
                if (dir.y > 0.1f)
                {
                    return DirUpLeft;
                }
                else if (dir.y < -0.1f)
                {
                    return DirDownLeft;
                }
                else
                {
                    return DirNull;
                }
            }
            // x lies outside ±0.1 here, so the division is defined.
            float rate = dir.y / dir.x;
            if (Mathf.Abs(rate) <= 0.25f)
            {
                if (dir.x > 0f)
                {
                    return DirRight;
                }
                else
                {
                    return DirLeft;
                }
            }
            else
            {
                if (dir.y > 0f)
                {
                    if (dir.x < 0)
                    {
                        return DirUpLeft;
                    }
                    else
                    {
                        return DirUpRight;
                    }
                }
                else
                {
                    if (dir.x < 0)
                    {
                        return DirDownLeft;
                    }
                    else
                    {
                        return DirDownRight;
                    }
                }
            }
        }
        return DirNull;
    }

    public void FreshKillNum()
    {
        if (Member != null)
        {
            Transform child = base.gameObject.transform.Find("Kill/Text");
            if (child != null)
            {
                Text text = child.GetComponent<Text>();
                if (text != null)
                {
                    // Writes the member's kill count into the Kill badge text.
                    text.text = Member.Killed.ToString();
                }
            }
        }
    }

    void Destroy()
    {
        mBeKilled = true;
        // The local player's ship is not removed: its image drops to 25% alpha and the Kill badge
        // shows a different sprite with its count hidden.
        if (Member != null && Member.ID == GameMgr.Instance.LocalPlayerInfo.ID)
        {
            Transform child = base.transform.Find("Image");
            if (child != null)
            {
                Image image = child.GetComponent<Image>();
                image.color = new Color(1f, 1f, 1f, 0.25f);
            }
            child = base.transform.Find("Kill");
            if (child != null)
            {
                Image image = child.GetComponent<Image>();
                Sprite sprite = ResMgr.Instance.LoadSprite("res/guildatlas", "Guildwar_text_zhenwang");
                if (image != null && sprite != null)
                {
                    image.sprite = sprite;
                }
                child.gameObject.SetActive(true);
            }
            child = base.transform.Find("Kill/Text");
            if (child != null)
            {
                child.gameObject.SetActive(false);
            }
            return;
        }
        // Other players' ships are cleared and their game objects destroyed.
        Clear();
    }

    public void Clear()
    {
        mMember = null;
        canMove = null;
        onMove = null;
        // Delegates and member are dropped first so nothing calls back into this object as it goes
        // away.
        UnityEngineExtends.Destroy(this.gameObject);
    }


    //隐藏船只
    public void Hide()
    {
        // Only the object's active flag and StateShow change; the member link stays.
        if (this.gameObject.activeInHierarchy)
            this.gameObject.SetActive(false);
        StateShow = false;
    }

    //显示船只
    public void Show()
    {
        if (!this.gameObject.activeInHierarchy)
            this.gameObject.SetActive(true);
        StateShow = true;
    }

    //状态改变时修改显示
    public void OnStateChange()
    {
        if (Member == null)
        {
            return;
        }
        int iState = Member.State;
        // States 0, 2 and 4 switch the display; other states leave it as it is.
        switch (iState)
        {
            case 0:
                SetFree();
                break;
            case 2:
                SetFighting();
                break;
            case 4:
                SetDie();
                break;
        }
    }

    void SetFighting()
    {
        // The Fighting badge sits higher, at 127 instead of 94, when the Kill badge is visible.
        Fighting.SetActive(true);
        if (Kill.activeInHierarchy)
        {
            Fighting.transform.localPosition = new Vector3(0, 127, 0);
        }
        else
        {
            Fighting.transform.localPosition = new Vector3(0, 94, 0);
        }
    }

    void SetFree()
    {
        // The Kill badge shows only at three or more kills.
        if (mMember.Killed >= 3)
        {
            Kill.SetActive(true);
        }
        else
        {
            Kill.SetActive(false);
        }
        Fighting.SetActive(false);
    }

    void SetDie()
    {

    }

    public void SetAsLast()
    {
        // As last sibling under its parent, this UI element is drawn above the others.
        this.gameObject.transform.SetAsLastSibling();
    }

    public int CompareTo(ShipCtrl other)
    {
        // Ships with no member compare as equal.
        if (Member == null || other.Member == null)
        {
            return 0;
        }
        Vector2 pos = Member.OldPos;
        // The difference in y is truncated to int, so ships less than one unit apart compare as
        // equal.
        return (int)(pos.y - other.Member.OldPos.y);
    }

}
