/*
 * A turn's user, card, card indexes and battles, aliased project-wide as TurnData.
 */
global using TurnData = Net.TurnData;
using System.Collections.Generic;

namespace Net {
    public class TurnData : IRecord {
        public int userId;
        public Card card;
        public int[] cardIndexs;
        public List<BattleData> listBattles;
    }
}
