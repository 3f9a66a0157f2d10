namespace Net {
    /// <summary>A gift for topping up.</summary>
    public class TopUpGift : IRecord {
    }
}
