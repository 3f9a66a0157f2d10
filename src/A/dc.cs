namespace A {
    /// <summary>A match: its type, and the players' buffs that the card views show (player: elx..ema, enemy: emb..eme).</summary>
    public class dc : ei {
        public int elu;
        public int elx;
        public int ely;
        public int elz;
        public int ema;
        public int emb;
        public int emc;
        public int emd;
        public int eme;
    }
}
