namespace Net {
    /// <summary>An item of the clan shop.</summary>
    public class ClanShopItem : IRecord {
    }
}
