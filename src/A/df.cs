namespace A {
    /// <summary>A chat message: text, sender's name and icon.</summary>
    public class df : ei {
        public string emv;
        public string emw;
        public string emz;
    }
}
