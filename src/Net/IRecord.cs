namespace Net {
    /// <summary>A record the server sends: PacketBody reads arrays of them.</summary>
    public interface IRecord {
    }
}
