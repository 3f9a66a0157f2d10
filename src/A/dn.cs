namespace A {
    /// <summary>The balance of the account.</summary>
    public class dn : ei {
    }
}
