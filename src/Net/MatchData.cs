global using MatchData = Net.MatchData;
using System.Collections.Generic;

namespace Net {
    /// <summary>A match: its type, its players, their god decks, the turns, the winner, and the
    /// players' buffs that the card views show (player: playerAtAdd..playerRaceHpAdd, enemy: enemyAtAdd..enemyRaceHpAdd).</summary>
    public class MatchData : IRecord {
        public int type;
        public MatchPlayer player1;
        public MatchPlayer player2;
        public GodDeck[] deckGodPlayer1 = new GodDeck[0];
        public GodDeck[] deckGodPlayer2 = new GodDeck[0];
        public List<TurnData> listTurns = new List<TurnData>();
        public int winnerId;
        public int playerAtAdd;
        public int playerHpAdd;
        public int playerRaceAttAdd;
        public int playerRaceHpAdd;
        public int enemyAtAdd;
        public int enemyHpAdd;
        public int enemyRaceAttAdd;
        public int enemyRaceHpAdd;
    }
}
