namespace Net {
    /// <summary>An item of the shop: its id and price (ShopItemData), as DataMaster keeps it.</summary>
    public class ShopItem : ShopItemData, IRecord {
        public int id;
    }
}
