namespace A {
    /// <summary>A gift for topping up.</summary>
    public class dw : ei {
    }
}
