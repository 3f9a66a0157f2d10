namespace Net {
    /// <summary>A quest's reward.</summary>
    public class QuestReward : IRecord {
    }
}
