namespace A {
    /// <summary>A reward item: patrol rewards and sale items.</summary>
    public class cy : ei {
    }
}
