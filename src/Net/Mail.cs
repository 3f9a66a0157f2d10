namespace Net {
    /// <summary>A mail.</summary>
    public class Mail : Invitation, IRecord {
    }
}
