namespace Net {
    /// <summary>A campaign against the turtle (Rua) as the server sends it (answer 3500), with the item its avatar shows.</summary>
    public class CampaignRuaItem : CampaignRua, IRecord {
        public int avatarId;
    }
}
