namespace Net {
    /// <summary>A quest.</summary>
    public class Quest : IRecord {
    }
}
