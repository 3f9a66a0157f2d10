/// <summary>Listens to the touches on a tower soul tile (HonGame).</summary>
public interface HonGameInterface {
	void On_DragStart();
	void On_Drag(float moveX);
	void On_DragEnd(float moveX);
	void On_DoubleTap(TowerRecruit towerRecruit);
	void On_SimpleTap(int id);
}
