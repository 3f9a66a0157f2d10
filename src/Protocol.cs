using A;

/// <summary>The deck requests, each answered one sent under the packet number of its answer.</summary>
public class Protocol {
	public static void HeroDeckGetAll(){
		AppController.send(new el(1006));
	}

	public static void HeroDeckAddCard(int deckId, int[] cardIds){
		AppController.send(new el(1007, deckId, cardIds));
	}

	public static void HeroDeckAddGod(int deckId, int[] godIds){
		AppController.send(new el(708, deckId, godIds));
	}

	public static void HeroDeckSelect(int deckId){
		AppController.send(new el(1025, deckId));
	}

	public static void HeroDeleteCard(int[] cardIds){
		AppController.send(new el(706, cardIds));
	}

	public static void HeroDeleteGod(int[] godIds){
		AppController.send(new el(709, godIds));
	}

	public static void HeroUpdateTut(int tutorial){
		AppController.send(new el(1035, tutorial));
	}
}
