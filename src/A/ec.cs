namespace A {
    /// <summary>A user account: its id and name.</summary>
    public sealed class ec {
        public int etl;
        public string etm = string.Empty;
    }
}
