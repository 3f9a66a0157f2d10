namespace Net {
    /// <summary>An item of the event.</summary>
    public class EventItem : IRecord {
    }
}
