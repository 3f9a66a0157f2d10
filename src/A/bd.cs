namespace A {
    /// <summary>A line of the clan war's rank list (WarClanScreen reads it as NetworkAPI.ListRankItem): whether it can be attacked, the clan, its level and its proficiency.</summary>
    public class bd : ei {
        public int canAttack;
        public string clanName;
        public int clanLevel;
        public int mProficiency;
    }
}
