namespace Net {
    /// <summary>A line of the system rank.</summary>
    public class SystemRankLine : IRecord {
    }
}
