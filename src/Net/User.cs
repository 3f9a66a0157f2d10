namespace Net {
    /// <summary>A user account: its id and name; as a match side, the player itself.</summary>
    public sealed class User : MatchPlayer {
        public User() {
            username = string.Empty;
        }
    }
}
