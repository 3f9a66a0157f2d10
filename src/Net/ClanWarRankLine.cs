namespace Net {
    /// <summary>A line of the clan war's rank list, as WarClanScreen reads it.</summary>
    public class ClanWarRankLine : NetworkAPI.ListRankItem, IRecord {
    }
}
