namespace A {
    /// <summary>A quest.</summary>
    public class dq : ei {
    }
}
