namespace A {
    /// <summary>A user account: its id and name; as a match side, the player itself.</summary>
    public sealed class ec : MatchPlayer {
        public ec() {
            username = string.Empty;
        }

        public int etl { get { return userId; } set { userId = value; } }
        public string etm { get { return username; } set { username = value; } }
    }
}
