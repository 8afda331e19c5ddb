/*
 * Counts the local player's month cards whose ShowMonthCardState equals
 * MonthCardData.CanDrawMoney, one per card. It is created under ERD_MONTH_CARD_TOP, the only child
 * id that MainCityBuildingShopRedPoint lists, so this count feeds the shop building's point.
 */
using System.Collections.Generic;

/// <summary>
/// The month card button's red point: lit while a bought month card's daily reward waits.
/// </summary>
public class MonthCardRedPoint : BaseRedPoint
{
    public MonthCardRedPoint(int id)
        : base(id)
    {
    }

    public static BaseRedPoint Creator()
    {
        MonthCardRedPoint logic = new MonthCardRedPoint(ERedPointIDs.ERD_MONTH_CARD_TOP);
        return logic;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] {  };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();
        mResStateRef = 0;
        MonthCardData data = GameMgr.Instance.LocalPlayerInfo.MonthCard;
        // With no month card data, the count stays at the 0 just set.
        if (data == null)
        {
            return;
        }
        foreach (KeyValuePair<int, MonthCardItem> item in data.MonthCards)
        {
            // Null entries are skipped. For example, two cards in the CanDrawMoney state and one
            // in another state give 2.
            if (item.Value != null && item.Value.ShowMonthCardState == MonthCardData.CanDrawMoney)
            {
                mResStateRef++;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
