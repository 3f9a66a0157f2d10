namespace A {
    /// <summary>A hero the tower recruits: hero id and the souls it costs.</summary>
    public class bf : ei {
        public int dum;
        public int dun;
    }
}
