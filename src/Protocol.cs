/*
 * Deck and tutorial requests: each method wraps its arguments, in the order given, in a Packet
 * under one fixed number and passes it to AppController.send. Nothing is returned, so no caller
 * waits for or reads an answer here.
 */
using Net;

/// <summary>The deck requests, each answered one sent under the packet number of its answer.</summary>
public class Protocol {
	public static void HeroDeckGetAll(){
		AppController.send(new Packet(1006));
	}

	public static void HeroDeckAddCard(int deckId, int[] cardIds){
		AppController.send(new Packet(1007, deckId, cardIds));
	}

	public static void HeroDeckAddGod(int deckId, int[] godIds){
		AppController.send(new Packet(708, deckId, godIds));
	}

	public static void HeroDeckSelect(int deckId){
		AppController.send(new Packet(1025, deckId));
	}

	public static void HeroDeleteCard(int[] cardIds){
		AppController.send(new Packet(706, cardIds));
	}

	public static void HeroDeleteGod(int[] godIds){
		AppController.send(new Packet(709, godIds));
	}

	public static void HeroUpdateTut(int tutorial){
		AppController.send(new Packet(1035, tutorial));
	}
}
