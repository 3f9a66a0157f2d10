namespace Net {
    /// <summary>The balance of the account: its gold and silver.</summary>
    public class Balance : IRecord {
        public int gold;
        public int silver;
    }
}
