namespace A {
    /// <summary>An item of the event.</summary>
    public class ek : ei {
    }
}
