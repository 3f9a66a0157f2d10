namespace A {
    /// <summary>A VIP or creator pack bought.</summary>
    public class ed : MessageData.VipPackage, ei {
    }
}
