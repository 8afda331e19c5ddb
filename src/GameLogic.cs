namespace GameLogic
{
    /// <summary>
    /// Bag kinds an item goes to, numbered in declaration order.
    /// </summary>
    public class GameItem
    {
        public enum ItemInventoryType
        {
            Type_Inventory = 0,
        }
    }
}
