using System.Collections.Generic;

/// <summary>The cards the store knows, found by id.</summary>
public class CardStore {
	public List<Card> cards = new List<Card>();

	public Card isCardById(int id){
		return cards.Find(c => c.id == id);
	}
}
