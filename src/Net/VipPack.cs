namespace Net {
    /// <summary>A VIP or creator pack bought.</summary>
    public class VipPack : MessageData.VipPackage, IRecord {
    }
}
