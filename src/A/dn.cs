namespace A {
    /// <summary>The balance of the account: its gold and silver.</summary>
    public class dn : ei {
        public int gold;
        public int silver;
    }
}
