namespace A {
    /// <summary>An item bought in the shop.</summary>
    public class eb : ei {
    }
}
