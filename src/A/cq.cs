namespace A {
    /// <summary>An item of the clan shop.</summary>
    public class cq : ei {
    }
}
