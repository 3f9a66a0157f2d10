namespace Net {
    /// <summary>A chat message: text, sender's name and icon.</summary>
    public class ChatLine : IRecord {
        public string message;
        public string nickName;
        public string icon;
    }
}
