/*
 * Moves one ship icon along straight legs of a trade map, placing it by server time elapsed since
 * EnterTime in Initialize and advancing it each frame in Update. For the player's own ship,
 * crossing screen y 0 starts scrolling the background instead of the ship. The per-frame scroll
 * step is shared with the other ship icons through the ShipTrade object's BackgroundMoveSpeed. On
 * arrival the own ship reports to ShipTrade, and a click on another player's ship checks the rob
 * limits before opening the shop page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class TradeShipItemEvent : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// A ship covers Speed / 30 map units each second, so a leg of length d takes d * 30 / Speed
    /// seconds.
    /// </summary>
    private const int DISTANCE_SCALE = 30;
    public TradeShipItemData mShipInfo;//船信息
    public Image mShipImg;//船的图片
    public GameObject mBackgroundGo; //地图
    private ShipTradeData mShipTrade; //船舶交易数据
    private Vector2 mCurrentPosition; //当前位置
    private Vector2 mBackgroundPosition; //地图界面位置
    private float mY_scale;
    private float mX_scale;
    private bool mIsEnd;
    private int mState; //船舶状态
    private bool mChangeLine;//是否已经换线
    private int mTotalSecond; //总路程秒差
    /// <summary>
    /// Map-scroll stage for the player's own ship: 1 waits for the ship to cross y 0, 2 scrolls, 3
    /// is finished at the map limit.
    /// </summary>
    private int mIsMoveBackground; //是否开始移动地图
    /// <summary>
    /// Total distance the map has scrolled, added to the ship's screen y when testing arrival
    /// against the leg's end y.
    /// </summary>
    private float mBackgroundMoveDistance;//已经移动的距离
    private float mMoveDistance;//移动的距离


    /// <summary>
    /// Only other players' ships can be opened, after three checks in order: the player has robs
    /// left, hasn't already robbed this ship, and the ship can still be robbed.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!mShipInfo.IsMine) //别的船
        {
            if (GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.RestRobTimes <= 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_ROB_TIMES"));
                return;
            }

            //我抢了这条船
            if (mShipInfo.BeBobByMeTimes > 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_BE_ROB_BY_ME"));
                return;
            }

            //这条船被抢的所有次数已用完
            if (mShipInfo.RestBeRobTimes <= 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_BE_ROB_TIMES"));
                return;
            }

            // The chosen ship is stored on the shared ShipTrade before the page opens.
            GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.SeeTradeShip = mShipInfo;
            JSONObject param = new JSONObject();
            param.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, param);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_MINE_SHIP"));
        }
    }

    /// <summary>
    /// Must run before Update does anything, since mShipTrade stays null until set here.
    /// </summary>
    public void Initialize()
    {
        mIsMoveBackground = 1;//开始背景移动
        mIsEnd = false;
        mChangeLine = false;
        mShipTrade = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade;
        mState = mShipTrade.TradeState;//船舶状态
        mShipTrade.BackgroundMoveSpeed = 0;//背景移动为0

        // The sprite facing is picked from the side of the map the leg starts on.
        if (mShipInfo.StartPosition.x < 0)
        {
            mShipImg.sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", mShipInfo.RightName);
        }
        else
        {
            mShipImg.sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", mShipInfo.LeftName);
        }

        float valueX = mShipInfo.EndPosition.x - mShipInfo.StartPosition.x;  //横坐标距离
        float valueY = mShipInfo.EndPosition.y - mShipInfo.StartPosition.y; // 纵坐标距离
        //b^2=c^2-a^2;
        float sum = Mathf.Sqrt(Mathf.Pow(valueX, 2) + Mathf.Pow(valueY, 2));
        // Example: start (0,0) and end (300,400) give length 500; at Speed 50 the leg takes 500 *
        // 30 / 50 = 300 seconds, and 150 seconds in the ship sits at (150,200).
        mTotalSecond = (int) (sum*DISTANCE_SCALE/mShipInfo.Speed);//两点之间的路程
        int nowSecond = (int) (TimeSync.ServerTimeSeconds - mShipInfo.EnterTime); //现在的秒差
        //如果是出海状态，并且已经超时
        if (mState == ServerEvent.SHIP_TRADING_STATE && nowSecond > mTotalSecond)
        {
            // A trading ship past its first leg moves onto the second: the old end becomes the
            // start, a random end at y 770 on the opposite side is drawn, and the first leg's time
            // is taken off the elapsed seconds.
            mChangeLine = true;
            mShipInfo.StartPosition = mShipInfo.EndPosition; //设置开始位置
            if (mShipInfo.StartPosition.x > 0) //左方船
            {
                mShipImg.sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", mShipInfo.LeftName);
                mShipInfo.EndPosition = new Vector2(UnityEngine.Random.Range(-450f, 0f), 770f);
            }
            else
            {
                mShipImg.sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", mShipInfo.RightName);
                mShipInfo.EndPosition = new Vector2(UnityEngine.Random.Range(0f, 450f), 770f);
            }
            valueX = mShipInfo.EndPosition.x - mShipInfo.StartPosition.x;  //横坐标距离
            valueY = mShipInfo.EndPosition.y - mShipInfo.StartPosition.y; // 纵坐标距离
            //b^2=c^2-a^2;
            sum = Mathf.Sqrt(Mathf.Pow(valueX, 2) + Mathf.Pow(valueY, 2));
            nowSecond -= mTotalSecond; //秒差
            mTotalSecond = (int)(sum * DISTANCE_SCALE/mShipInfo.Speed);//两点之间的路程
        }
        // Unit direction of the current leg, used each frame to split the distance moved into x
        // and y.
        mX_scale = valueX/ sum;
        mY_scale = valueY / sum;
        mCurrentPosition = new Vector2(mShipInfo.StartPosition.x + valueX * nowSecond / mTotalSecond, mShipInfo.StartPosition.y + valueY * nowSecond / mTotalSecond);
        if (mShipInfo.IsMine)
        {
            // For the own ship, any progress above y 0 becomes the map's starting scroll and the
            // ship is pinned at y 0, so the map moves instead; the map offset is clamped at -2150.
            if (mCurrentPosition.y > 0f)
            {
                mShipTrade.StartBackgroundMoveDistance = mShipInfo.StartPosition.y + valueY * nowSecond / mTotalSecond;
                mCurrentPosition.y = 0f;
            }
            else
            {
                mShipTrade.StartBackgroundMoveDistance = 0f;
            }
            mBackgroundPosition = mShipInfo.BackGroundPosition - new Vector2(0,mShipTrade.StartBackgroundMoveDistance);
            if (mBackgroundPosition.y < -2150)
            {
                mBackgroundPosition = new Vector2(mBackgroundPosition.x, -2150);
            }
        }
        else
        {
            if (mCurrentPosition.y > 0f)
            {
                // Other ships subtract the scroll offset last stored on the shared ShipTrade,
                // which the own ship sets in its Initialize.
                mCurrentPosition.y = mCurrentPosition.y - mShipTrade.StartBackgroundMoveDistance;
            }
        }
        mBackgroundMoveDistance = mShipTrade.StartBackgroundMoveDistance;
    }

    void Update()
    {
        if (mShipTrade != null && !mIsEnd && !mShipTrade.IsPause)
        {
            // BackgroundMoveSpeed holds this same kind of per-frame distance, not a per-second
            // rate.
            mMoveDistance = Time.deltaTime*mShipInfo.Speed/ DISTANCE_SCALE * mY_scale;
            if (mShipInfo.IsMine && mIsMoveBackground == 2)
            {
                mShipTrade.BackgroundMoveSpeed = mMoveDistance;
            }
            mCurrentPosition.x = mCurrentPosition.x + Time.deltaTime * mShipInfo.Speed/ DISTANCE_SCALE * mX_scale;
            // While the own ship scrolls the map, BackgroundMoveSpeed equals its own step, so its
            // screen y stays fixed and every other ship shifts down by that amount.
            mCurrentPosition.y = mCurrentPosition.y +(mMoveDistance - mShipTrade.BackgroundMoveSpeed); //船的位置减去背景的移动距离
            if (mCurrentPosition.y < -270f)//如果小于背景距离，回收
            {
                // Deactivating the object also stops Unity from calling Update on it.
                gameObject.SetActive(false);
            }
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(mCurrentPosition.x, mCurrentPosition.y);
            if (mShipInfo.IsMine) //是自己的船
            {
                mBackgroundGo.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, mBackgroundPosition.y);
                if (mIsMoveBackground == 2)//是否开始移动地图
                {
                    // Scrolling stops at -2150, the same bound Initialize clamps to.
                    mBackgroundPosition.y = mBackgroundPosition.y -mShipTrade.BackgroundMoveSpeed;
                    if (mBackgroundPosition.y < -2150)//如果小于背景距离
                    {
                        mIsMoveBackground = 3;//结束地图移动
                        mShipTrade.BackgroundMoveSpeed = 0;//移动速度为0
                    }
                }
                else if (mIsMoveBackground == 1 && mCurrentPosition.y > 0f)
                {
                    // Stage 1 turns into 2 only once, when the own ship first crosses y 0, and
                    // AddLuckyGoods is called at that moment.
                    mShipTrade.AddLuckyGoods();
                    //开始地图移动
                    mIsMoveBackground = 2;
                    mShipTrade.BackgroundMoveSpeed = mMoveDistance; //移动速度
                }
            }
            // Scrolled distance plus screen y puts the ship back in map space for comparison with
            // the end y.
            mBackgroundMoveDistance = mBackgroundMoveDistance + mShipTrade.BackgroundMoveSpeed;
            if (mBackgroundMoveDistance + mCurrentPosition.y >= mShipInfo.EndPosition.y) //移动距离大于Y轴终止坐标
            {
                if (mState == ServerEvent.SHIP_GO_SEA_STATE || mState == ServerEvent.SHIP_COME_BACK_STATE) //出海和返航是3段式
                {
                    // Go-sea and come-back legs end on the first arrival; only the own ship
                    // reports it, passing mState - 99.
                    if (mShipInfo.IsMine) //如果是自己的船
                    {
                        mShipTrade.BackgroundMoveSpeed = 0;
                        mShipTrade.RequestShipTradeArrivedIsland(mState - 99);
                    }
                    mIsEnd = true;
                    gameObject.SetActive(false);
                }
                else if (mState == ServerEvent.SHIP_TRADING_STATE) //如果是出海2段式
                {
                    // A trading ship ends on its second arrival; the first arrival moves it onto
                    // the second leg below.
                    if (mChangeLine) //如果换线过
                    {
                        if (mShipInfo.IsMine) //如果是自己的船
                        {
                            mShipTrade.BackgroundMoveSpeed = 0;
                            mShipTrade.RequestShipTradeEnd();
                        }
                        mIsEnd = true;
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        mChangeLine = true;
                        mShipInfo.StartPosition = mShipInfo.EndPosition;
                        if (mShipInfo.StartPosition.x > 0) //左方船
                        {
                            mShipImg.sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", mShipInfo.LeftName);
                            mShipInfo.EndPosition = new Vector2(UnityEngine.Random.Range(-450f, 0f), 770f);
                        }
                        else
                        {
                            mShipImg.sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", mShipInfo.RightName);
                            mShipInfo.EndPosition = new Vector2(UnityEngine.Random.Range(0f, 450f), 770f);
                        }
                        // Only the direction is recomputed; the position carries on from where the
                        // first leg ended.
                        float valueX = mShipInfo.EndPosition.x - mShipInfo.StartPosition.x;  //横坐标距离
                        float valueY = mShipInfo.EndPosition.y - mShipInfo.StartPosition.y; // 纵坐标距离
                        //b^2=c^2-a^2;
                        float sum = Mathf.Sqrt(Mathf.Pow(valueX, 2) + Mathf.Pow(valueY, 2));
                        mX_scale = valueX / sum;
                        mY_scale = valueY / sum;
                    }
                }
            }
        }
    }
}
