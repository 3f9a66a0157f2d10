namespace Net {
    /// <summary>A campaign of a map as the server sends it (answer 131), with the item its avatar shows.</summary>
    public class CampaignItem : Campaign, IRecord {
        public int avatarId;
    }
}
