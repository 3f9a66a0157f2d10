using System.Collections.Generic;

/// <summary>A deck as the server keeps it: its cards and gods.</summary>
public class DeckSever : BaseClassSerializer {
	public int id;
	public List<Card> listCard = new List<Card>();
	public List<GodDeck> listGod = new List<GodDeck>();
}
