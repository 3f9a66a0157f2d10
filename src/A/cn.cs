namespace A {
    /// <summary>A clan.</summary>
    public class cn : ei {
        public int eia;
    }
}
