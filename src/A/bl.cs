namespace A {
    /// <summary>A map of the campaign against the turtle (Rua).</summary>
    public class bl : ei {
    }
}
