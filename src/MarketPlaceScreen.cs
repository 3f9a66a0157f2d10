/*
 * Holds the stats of one hero equipment item and makes HeroInventoryEquipmentInfo a program-wide
 * alias for that type.
 */
global using HeroInventoryEquipmentInfo = MarketPlaceScreen.HeroEquipmentItemInfo;

public class MarketPlaceScreen {
	/// <summary>The stats of a hero item.</summary>
	public class HeroEquipmentItemInfo {
		public int race;
		public int attack;
		public int hp;
		public int casterCriticalPercent;
		public int casterEvasionPercent;
		public int casterIgnoreDefensePercent;
	}
}
