namespace Net {
    /// <summary>A request to join the clan.</summary>
    public class ClanRequest : ClanApplicant, IRecord {
    }
}
