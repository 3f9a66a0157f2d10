namespace A {
    /// <summary>A VIP level's offer.</summary>
    public class du : ei {
    }
}
