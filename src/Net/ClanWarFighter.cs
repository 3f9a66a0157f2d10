namespace Net {
    /// <summary>A fighter of a clan war round: name and race.</summary>
    public class ClanWarFighter : IRecord {
        public string name;
        public int race;
    }
}
