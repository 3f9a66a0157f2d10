namespace A {
    /// <summary>A mine of the war for assets.</summary>
    public class cm : ei {
    }
}
