/// <summary>
/// A VirtualItem for ship trade goods: the constructor reads weight and silver-coin price (into
/// mSellPrice) from the shipping trade table by item id, keeping defaults when no row exists;
/// discount and the buying island are set by callers.
/// </summary>
public class ShipGoodsItem : VirtualItem
{
    public const int PURCHASE = 0;
    public const int SELL = 1;
    public const int DO_ALL = 2;
    public const int DO_NOTHING = 3;

    int mWeight;  //重量
    int mDiscount;//折扣
    int mGoodsBuyIsland; //货物购买的岛

    public ShipGoodsItem(int id) : base(id)
    {
        ShippingTradeItemsTable shipTable = DataTableMgr.Instance.GetShippingTradeItemsTable(mId);

        if (shipTable != null)
        {
            mWeight = shipTable.Weight;
            mSellPrice = shipTable.SilverCoinPrice;
        }
    }

    //折扣 
    public int Discount
    {
        get { return mDiscount; }
        set { mDiscount = value; }
    }

    public int Weight
    {
        get { return mWeight; }
    }

    public int GoodsBuyIsland
    {
        get { return mGoodsBuyIsland; }
        set { mGoodsBuyIsland = value; }
    }
}
