namespace A {
    /// <summary>An item of the tower's shop.</summary>
    public class be : ei {
    }
}
