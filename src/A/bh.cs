namespace A {
    /// <summary>A campaign map.</summary>
    public class bh : ei {
    }
}
