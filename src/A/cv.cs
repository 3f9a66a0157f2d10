namespace A {
    /// <summary>An item of the shop.</summary>
    public class cv : ei {
    }
}
