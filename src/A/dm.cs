global using HeroData = A.dm;

namespace A {
    /// <summary>A hero: id, name, level, openings and clan; its class, attack type, hp and tutorial progress.</summary>
    public class dm : ei {
        public int eoj;
        public string eom;
        public int eoo;
        public int eor;
        public int eow;
        public int classHero;
        public int att;
        public int hp;
        public int TutOrder;
        public int TutOrderDone;
        public string name { get { return eom; } set { eom = value; } }
        public int level { get { return eoo; } set { eoo = value; } }
    }
}
