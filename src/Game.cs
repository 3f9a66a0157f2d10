using System.Collections.Generic;

/// <summary>The hero's collection as the deck screen reads it: decks, owned cards and gods, and the base data they refer to.</summary>
public class Game {
	public static HeroData currentHero { get { return Net.ClientState.hero; } }
	public static List<DeckSever> listDecks = new List<DeckSever>();
	public static List<Card> inventoryCards { get { return Net.ClientState.cards; } set { Net.ClientState.cards = value; } }
	public static List<GodSever> inventoryGods { get { return DataDeck.instance.gods.ConvertAll(g => GodDatabase.GetGodInfoByID(g.godId)); } }
	public static Dictionary<int, CardBase> ICards { get { return Net.ClientState.cardBases; } }
	public static Dictionary<int, GodBase> IGods { get { return GodDatabase.gods; } }
	public static int slotCard = -1;
	public static bool hasTutorial;

	/// <summary>The hero's own card table, so that what the deck screen discards leaves it.</summary>
	public static List<Card> GetInventoryCard(){
		return inventoryCards;
	}

	public static List<GodSever> GetInventoryGod(){
		return new List<GodSever>(inventoryGods);
	}
}
