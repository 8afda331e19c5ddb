/*
 * A shop good built from a shop-item table row, on top of the VirtualItem it sells. The
 * constructor loads the row's item, quantity, cost list and purchase limit. Server replies can
 * then override the item id, Count, Cost, Discount, Index, HasBuyNum and IsSold.
 */
using System.Collections.Generic;

public class ShopItem : VirtualItem
{
    private int shopItemID;
    public int ShopItemID
    {
        get {return shopItemID; }
    }

    private List<ItemData> mCost;

    public List<ItemData> Cost
    {
        get {return mCost; }
        set {mCost = value;}
    }

    /// <summary>
    /// Set by ShopData from server counts; ShopItem itself only resets it to false when loading a
    /// row.
    /// </summary>
    private bool isSold = false;
    public bool IsSold
    {
        get { return isSold; }
        set { isSold = value; }
    }

    private float mDiscount;
    public float Discount
    {
        get {return mDiscount; }
        set {mDiscount = value;}
    }

    //此商品在服务器中的下标
    private int mIndex;
    public int Index
    {
        get {return mIndex; }
        set {mIndex = value;}
    }
    /// <summary>
    /// Purchase limit, first from the table and possibly replaced by the server. ShopData compares
    /// HasBuyNum against it to decide IsSold.
    /// </summary>
    private int buyItemMaxNum;
    public int BuyItemMaxNum
    {
        get {return buyItemMaxNum; }
        set { buyItemMaxNum = value;}
    }
    private int hasBuyNum;
    public int HasBuyNum
    {
        set { hasBuyNum = value;}
        get {return hasBuyNum;}
    }
    public int ShopItemsIndex
    {
        set;
        get;
    }

	/// <summary>
	/// Looks only at the shop-item table row and its own item, not at an id changed through
	/// ResetItemID. It is false when either row is missing or the row's ItemNum is 0.
	/// </summary>
	public bool IsValid
	{
		get
		{
			ShopItemTable item = DataTableMgr.Instance.GetShopItemTable(shopItemID);
			if (item != null)
			{
				int itemId = item.ItemID;
				ItemTable table = DataTableMgr.Instance.GetItemTable(itemId);
				if (table != null && item.ItemNum > 0)
				{
					return true;
				}
			}
			return false;
		}
	}

    //构造函数
    public ShopItem(int shopItemID)
    {
        ConfigItem(shopItemID);
    }
    /// <summary>
    /// 根据ShopItem和Item里面的ID来构造
    /// </summary>
    /// <param name="itemId">Shop id</param>
    /// <param name="byItemId">If set to <c>true</c> by item identifier.</param>
    public ShopItem(int itemId,bool byItemId)
    {      
        if (byItemId)
        {
            ConfigItem(SwitchID(itemId));
        }
        else
        {
            ConfigItem(itemId);
        }
    }

    /// <summary>
    /// Quality and an empty cost list are set even when the row is missing. In that case shopItemID
    /// stays 0, and IsValid will be false.
    /// </summary>
    private void ConfigItem(int shopItemID)
    {
        Quality = 1;
        mCost = new List<ItemData>();
        ShopItemTable item = DataTableMgr.Instance.GetShopItemTable(shopItemID);
        
        if (item != null)
        {
            //商品在商店内的主键
            this.shopItemID = shopItemID;

            int itemId = item.ItemID;

            ConfigVirtualItem(itemId);

            Count = item.ItemNum;

            // Entries are copied into a new list, so later Clear calls on Cost leave the table's
            // own list unchanged.
            foreach(ItemData data in item.Cost)
            {
                mCost.Add(data);
            }

            buyItemMaxNum = item.BuyItemMaxNum;

            isSold = false;

        }

    }
    //重新配置服务器下发ID
    public void ResetItemID(int itemID)
    {
        ConfigVirtualItem(itemID);
    }
    /// <summary>
    /// Fixed mapping: 200 gives 362 and 204 gives 366, and every unlisted id gives 200.
    /// </summary>
    private int SwitchID(int id)
    {
        int resutlId = 200;
        switch (id)
        {
            case 200:
                resutlId = 362;
                break;
            case 201:
                resutlId = 363;
                break;
            case 202:
                resutlId = 364;
                break;
            case 203:
                resutlId = 365;
                break;
            case 204:
                resutlId = 366;
                break;
        }
        return resutlId;
    }
    public override void Dispose()
    {
        if (mCost != null)
        {
            mCost.Clear();
            mCost = null;
        }

        base.Dispose();
    }
}
