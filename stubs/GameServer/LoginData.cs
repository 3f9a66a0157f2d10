// Part of the game server's stand-in: the game's data it sends at login (the answer to request 1000), read
// from data.json beside it, each packet in the form the client's LoginScreen reads it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Net;

public sealed class LoginData
{
    public string condition;
    public CampaignMap[] maps;
    public int unlockMap;
    public List<CardBase> cards;
    public List<Card> heroCards;
    public List<ShopItem> shop;
    public List<SkillInfo> skills;
    public string[] bossPacks, links;
    public List<ItemData> items;
    public Dictionary<int, MainMaterial> materials;
    public int deckId, limitCost, deckLimit, godLimit, atAdd, raceAdd, hpAdd, hpHeroAdd;
    public List<DeckSever> decks;
    public List<God> gods;
    public Dictionary<int, Skill> godSkills;
    public List<GodDeck> heroGods;
    /// <summary>The answers of the login flow: the game servers (45), the versions (10005), the tutorial's state (50),
    /// the reset of the hero's configuration (10013), the energy, its maximum and the seconds to the next point (60).</summary>
    public ServerInfo[] servers;
    public int versionData, versionImage, tutorialFinished, resetResult, energy, maxEnergy, energyTime;

    public static LoginData Load(string path)
    {
        return JsonSerializer.Deserialize<LoginData>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
    }

    /// <summary>The data packets, in the order the login reads them.</summary>
    public Packet[] Packets()
    {
        return new[]
        {
            new Packet(1000, condition),
            new Packet(1001, maps, unlockMap),
            new Packet(1002, cards),
            new Packet(1003, skills),
            new Packet(1011, heroCards, 0),
            new Packet(39, bossPacks, links),
            new Packet(1008, items),
            new Packet(200, shop),
            new Packet(1005, Keyed(materials)),
            new Packet(1006, deckId, limitCost, deckLimit, godLimit, decks.Count, decks, atAdd, raceAdd, hpAdd, hpHeroAdd),
            new Packet(1014, new object[] { gods }.Concat(Keyed(godSkills)).Append(heroGods).ToArray()),
        };
    }

    /// <summary>A count, then each id and its record.</summary>
    static object[] Keyed<T>(Dictionary<int, T> table)
    {
        return new object[] { table.Count }.Concat(table.SelectMany(p => new object[] { p.Key, p.Value })).ToArray();
    }
}
