using System.Collections.Generic;

namespace A {
    public class de : ei {
        public int userId;
        public bq card;
        public int[] cardIndexs;
        public List<BattleData> listBattles;
    }
}
