/// <summary>Hears the taps on the arena champion's fighters.</summary>
public interface ItemFreeArenaRaceInterface {
	void On_SimpleTap(Hero_Fighter _fighter);
}
