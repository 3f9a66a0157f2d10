namespace A {
    /// <summary>An item of the shop: its id and price (ShopItemData), as DataMaster keeps it.</summary>
    public class cv : ShopItemData, ei {
        public int id;
    }
}
