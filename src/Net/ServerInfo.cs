namespace Net {
    /// <summary>A game server: id and name.</summary>
    public class ServerInfo : IRecord {
        public int id;
        public string name;
    }
}
