namespace A {
    /// <summary>A hero the tower recruits: its card (dun) and the souls it costs (dum).</summary>
    public class bf : TowerRecruit, ei {
        public int dum { get { return number_recruits; } set { number_recruits = value; } }
        public int dun { get { return isLock; } set { isLock = value; } }
    }
}
