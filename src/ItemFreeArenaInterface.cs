/// <summary>Hears the taps on the free arena's rooms.</summary>
public interface ItemFreeArenaInterface {
	void On_SimpleTap(int _indexRoom);
}
