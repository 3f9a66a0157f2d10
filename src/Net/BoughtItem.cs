namespace Net {
    /// <summary>An item bought in the shop.</summary>
    public class BoughtItem : IRecord {
    }
}
