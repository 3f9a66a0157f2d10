namespace Net {
    /// <summary>An announcement.</summary>
    public class Announcement : IRecord {
    }
}
