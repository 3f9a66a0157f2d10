namespace Net {
    /// <summary>An item of the hero.</summary>
    public class OwnedItem : IRecord {
    }
}
