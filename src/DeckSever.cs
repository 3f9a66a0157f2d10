using System.Collections.Generic;

/// <summary>A deck as the server keeps it: its cards and gods.</summary>
public class DeckSever : BaseClassSerializer {
	public int id;
	public List<CardSever> listCard = new List<CardSever>();
	public List<GodDeck> listGod = new List<GodDeck>();
}
