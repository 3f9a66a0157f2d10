/// <summary>An art item: its texture id and the part of it to show, in percent.</summary>
public class ItemData {
	public int itemID;
	public float x_axis;
	public float y_axis;
	public float textureWidth;
	public float textureHeight;
}
