using System.Collections.Generic;

/// <summary>The base cards the game knows, looked up by id.</summary>
public class GameStore {
	public List<Card> listCard = new List<Card>();

	public Card isCardById(int id){
		return listCard.Find(c => c.id == id);
	}
}
