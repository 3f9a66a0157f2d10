/*
 * Static data of one card kind, visible program-wide as CardBase. ClientState keeps these by id in
 * cardBases, and PacketHandler reads star to choose which new cards above three stars are offered
 * for sharing.
 */
global using CardBase = Net.CardBase;

namespace Net {
    public class CardBase : IRecord {
        public int id;
        public string name;
        public int star;
        public int cost;
        public int costTurn;
        public int race;
        public int atk;
        public int def;
        public int atkUpgrade;
        public int defUpgrade;
        public int cropX;
        public int cropY;
        public int cropWidth;
        public int cropHeight;
        public int grade;
        /// <summary>The part of its art a share crops, in the units FbShareCard scales.</summary>
        public float rectX, rectY, rectWidth, rectHeight;

        public string getName() {
            return name;
        }

        public string GetItemName() {
            return name;
        }
    }
}
