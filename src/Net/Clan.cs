/*
 * Clan record. PacketHandler copies its id into the hero's clanId.
 */
namespace Net {
    /// <summary>A clan.</summary>
    public class Clan : IRecord {
        public int id;
    }
}
