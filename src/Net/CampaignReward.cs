/*
 * Result record of a campaign match, which PacketHandler reads from packet 101 and passes to
 * WarScreen.Finish.
 */
global using CampaignReward = Net.CampaignReward;

namespace Net {
    public class CampaignReward : IRecord {
        public int winnerId;
        public int star;
        public int exp;
        public int silver;
        public int failCondition;
    }
}
