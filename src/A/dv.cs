namespace A {
    /// <summary>A mail.</summary>
    public class dv : Invitation, ei {
    }
}
