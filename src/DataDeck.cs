using System.Collections.Generic;

/// <summary>The hero's decks and owned cards (those of Game) and gods, as the upgrade screen reads them.</summary>
public class DataDeck {
	public static readonly DataDeck instance = new DataDeck();
	public List<DeckSever> listDeck { get { return Game.listDecks; } }
	public List<CardDeckInfo> cards { get { return Game.inventoryCards; } }
	public List<DeckGod> gods = new List<DeckGod>();
	List<CardDeckInfo> removedCards = new List<CardDeckInfo>();

	public List<CardDeckInfo> DeckCard(){
		return cards;
	}

	public List<DeckGod> DeckGod(){
		return gods;
	}

	public void RemoveCard(int code){
		CardDeckInfo card = cards.Find(c => c.code == code);
		if (card != null)
		{
			cards.Remove(card);
			removedCards.Add(card);
		}
	}

	public void RestoreCard(int code){
		CardDeckInfo card = removedCards.Find(c => c.code == code);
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
