namespace A {
    /// <summary>A game server: id and name.</summary>
    public class eo : ei {
        public int evg;
        public string evh;
    }
}
