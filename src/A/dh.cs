namespace A {
    /// <summary>A gift of the demon boss.</summary>
    public class dh : ei {
    }
}
