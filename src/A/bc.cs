namespace A {
    /// <summary>A fighter of a clan war round: name and race.</summary>
    public class bc : ei {
        public string dty;
        public int dtw;
    }
}
