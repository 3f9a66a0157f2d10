global using DeckGod = GodDeck;

/// <summary>A god as a deck holds it: which god, at what level.</summary>
public class GodDeck {
	public int id;
	public int godId;
	public int level;

	public int idTeThan { get { return id; } set { id = value; } }
}
