/// <summary>The base cards the game knows (packet 1002, Net.ClientState.cardBases), looked up by id as cards: name, stars and the crop of their art.</summary>
public class GameStore {
	public Card isCardById(int id){
		CardBase b = Net.ClientState.getCardBase(id);
		return b == null ? null : new Card { id = id, baseId = id, name = b.name, card_star = b.star, x0 = b.rectX, y0 = b.rectY, width = b.rectWidth, height = b.rectHeight };
	}
}
