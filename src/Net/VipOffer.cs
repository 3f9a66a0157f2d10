namespace Net {
    /// <summary>A VIP level's offer.</summary>
    public class VipOffer : IRecord {
    }
}
