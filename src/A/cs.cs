namespace A {
    /// <summary>A request to join the clan.</summary>
    public class cs : ClanApplicant, ei {
    }
}
