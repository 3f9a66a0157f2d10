namespace Net {
    /// <summary>A gift of the demon boss.</summary>
    public class DemonGift : IRecord {
    }
}
