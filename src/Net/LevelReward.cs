namespace Net {
    /// <summary>A level reward.</summary>
    public class LevelReward : IRecord {
    }
}
