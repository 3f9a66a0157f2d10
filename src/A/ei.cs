namespace A {
    /// <summary>A record the server sends: eh reads arrays of them.</summary>
    public interface ei {
    }
}
