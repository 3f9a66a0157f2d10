/// <summary>Where a user avatar sits in its bundle texture, in the units the avatar list uses.</summary>
public class AvatarUser {
	public int id;
	public float positionX;
	public float positionY;
	public float width;
	public float height;
}
