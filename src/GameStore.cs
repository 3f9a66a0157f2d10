/// <summary>The base cards the game knows (packet 1002, A.k.cardBases), looked up by id as cards: name, stars and the crop of their art.</summary>
public class GameStore {
	public Card isCardById(int id){
		A.bo b = A.k.imn(id);
		return b == null ? null : new Card { id = id, dxl = id, name = b.dwo, card_star = b.dwn, x0 = b.rectX, y0 = b.rectY, width = b.rectWidth, height = b.rectHeight };
	}
}
