/// <summary>A kind of card as a share shows it: name, stars and the part of its art to crop.</summary>
public class CardData {
	public string name = string.Empty;
	public int star;
	public float rectX;
	public float rectY;
	public float rectWidth;
	public float rectHeight;

	public string getName(){
		return name;
	}
}
