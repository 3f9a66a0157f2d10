namespace Net {
    /// <summary>A reward item: patrol rewards and sale items.</summary>
    public class RewardItem : IRecord {
    }
}
