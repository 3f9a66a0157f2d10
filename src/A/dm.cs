namespace A {
    /// <summary>A hero: id, name, level, openings and clan.</summary>
    public class dm : ei {
        public int eoj;
        public string eom;
        public int eoo;
        public int eor;
        public int eow;
    }
}
