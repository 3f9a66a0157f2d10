namespace Net {
    /// <summary>An item of the tower's shop.</summary>
    public class TowerShopItem : IRecord {
    }
}
