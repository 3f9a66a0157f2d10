global using DeckGod = GodDeck;

/// <summary>A god as a deck holds it: which god, at what level.</summary>
public class GodDeck {
	public int godId;
	public int level;

	public int id { get { return godId; } set { godId = value; } }
	public int idTeThan { get { return godId; } set { godId = value; } }
}
