namespace Net {
    /// <summary>A clan member.</summary>
    public class ClanMemberInfo : ClanMember, IRecord {
    }
}
