using System.Collections.Generic;

namespace A {
    /// <summary>A match: its type (elu, read as type), its players, their god decks, the turns, the winner, and the
    /// players' buffs that the card views show (player: elx..ema, enemy: emb..eme).</summary>
    public class dc : ei {
        public int elu;
        public MatchPlayer player1;
        public MatchPlayer player2;
        public GodDeck[] deckGodPlayer1 = new GodDeck[0];
        public GodDeck[] deckGodPlayer2 = new GodDeck[0];
        public List<TurnData> listTurns = new List<TurnData>();
        public int winnerId;
        public int elx;
        public int ely;
        public int elz;
        public int ema;
        public int emb;
        public int emc;
        public int emd;
        public int eme;
        public int type { get { return elu; } set { elu = value; } }
    }
}
