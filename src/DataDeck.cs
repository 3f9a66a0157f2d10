using System.Collections.Generic;

/// <summary>
/// The hero's decks and owned cards (those of Game) and gods, as the upgrade screen reads them: a card
/// there has its kind under id and its own id under code (Card.Kind), while the deck screen reads its
/// own id under id.
/// </summary>
public class DataDeck {
	public static readonly DataDeck instance = new DataDeck();
	/// <summary>The hero's decks as of the last DeckCard(), their cards read as the upgrade screen reads them.</summary>
	public List<DeckSever> listDeck = new List<DeckSever>();
	public List<Card> cards { get { return Game.inventoryCards; } }
	public List<DeckGod> gods = new List<DeckGod>();
	List<Card> removedCards = new List<Card>();

	public List<Card> DeckCard(){
		listDeck = Game.listDecks.ConvertAll(d => new DeckSever { id = d.id, listCard = d.listCard.ConvertAll(c => c.Kind()), listGod = d.listGod });
		return cards.ConvertAll(c => c.Kind());
	}

	public List<DeckGod> DeckGod(){
		return gods;
	}

	public void RemoveCard(int code){
		Card card = cards.Find(c => c.id == code);
		if (card != null)
		{
			cards.Remove(card);
			removedCards.Add(card);
		}
	}

	public void RestoreCard(int code){
		Card card = removedCards.Find(c => c.id == code);
		if (card != null)
		{
			removedCards.Remove(card);
			cards.Add(card);
		}
	}

	public void RemoveGod(int idTeThan){
		gods.RemoveAll(g => g.idTeThan == idTeThan);
	}
}
