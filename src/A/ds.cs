namespace A {
    /// <summary>A level reward.</summary>
    public class ds : ei {
    }
}
