namespace Net {
    /// <summary>A mine of the war for assets.</summary>
    public class Mine : IRecord {
    }
}
