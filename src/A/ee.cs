namespace A {
    /// <summary>An item of the hero.</summary>
    public class ee : ei {
    }
}
