global using HeroData = Net.HeroData;

namespace Net {
    /// <summary>A hero: id, name, level, openings and clan; its class, attack type, hp and tutorial progress.</summary>
    public class HeroData : IRecord {
        public int id;
        public string name;
        public int level;
        public int opens;
        public int clanId;
        public int classHero;
        public int att;
        public int hp;
        public int TutOrder;
        public int TutOrderDone;
    }
}
