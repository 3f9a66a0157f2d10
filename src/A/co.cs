namespace A {
    /// <summary>A clan member.</summary>
    public class co : ClanMember, ei {
    }
}
