namespace A {
    /// <summary>A quest's reward.</summary>
    public class dl : ei {
    }
}
