namespace A {
    /// <summary>An announcement.</summary>
    public class dj : ei {
    }
}
