namespace A {
    /// <summary>A line of the system rank.</summary>
    public class di : ei {
    }
}
