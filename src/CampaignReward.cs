global using CampaignReward = A.bk;
