/*
 * Invite record. It has no fields, so each one on the wire is only a presence flag.
 */
namespace Net {
    public class InviteInfo : IRecord {
    }
}
