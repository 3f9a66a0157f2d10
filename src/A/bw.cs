namespace A {
    /// <summary>A skill card: its id.</summary>
    public class bw : ei {
        public int id;
    }
}
