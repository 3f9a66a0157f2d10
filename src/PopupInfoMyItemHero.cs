/*
 * Fills an info popup for one of the player's hero items. setHeroItem stores the item and shows
 * the name, level, tier label, description and name colour from the hero type.
 * setHeroEquipmentItemInfo then shows race and bonuses for that stored hero, and getHeroItem hands
 * the stored item back.
 */
using UnityEngine;

public class PopupInfoMyItemHero : MonoBehaviour {
	public ItemHeroScript heroItem;
	public tk2dTextMesh name, lbDatrangbi, txtLevel;
	public MarketPlaceScreen.HeroEquipmentItemInfo heroEquipmentItemInfo;
	public tk2dTextMesh txtRace, txtHpCardBonus, txtHpHeroBonus, txtLevelHero, txtInfo;
	public tk2dTextMesh lbFeature;
	public HeroItem myHeroItem;
	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {

	}
	public void setHeroItem(HeroItem _heroItem){
		// The item is stored first because setHeroEquipmentItemInfo and getHeroItem read it later.
		this.myHeroItem = _heroItem;
		this.heroItem.setHeroItem(_heroItem);
		HeroES _heroES = CardHeroManager.getHero(_heroItem.heroTypeId);
		this.name.text = _heroES.getHeroName();
		this.heroItem.setAmountInActive();
		this.txtLevel.text = "" + _heroItem.level;
		// Types 1 to 4 map to Lv10, Lv20, Lv40 and Lv60, and every other type, 5 and 6 included,
		// shows Lv40.
		if(_heroES.type == 1){
			this.txtLevelHero.text = "Lv10";
		}else if(_heroES.type == 2){
			this.txtLevelHero.text = "Lv20";
		}else if(_heroES.type == 3){
			this.txtLevelHero.text = "Lv40";
		}else if(_heroES.type == 4){
			this.txtLevelHero.text = "Lv60";
		}else{
			this.txtLevelHero.text = "Lv40";
		}
		this.txtInfo.text = "" + _heroES.getHeroInfo();
		
		// Types 1 to 5 each have a name colour, and anything else is white.
		if(_heroES.type == 1) {
			this.name.color = new Color(26.0f/255,156.0f/255,60.0f/255);
		}else if(_heroES.type == 2) {
			this.name.color = new Color(200.0f/255,87.0f/255,244.0f/255);
		}else if(_heroES.type == 3) {
			this.name.color = new Color(255.0f/255,49.0f/255,49.0f/255);
		}else if(_heroES.type == 4) {
			this.name.color = new Color(235.0f/255,225.0f/255,31.0f/255);
		}else if(_heroES.type == 5) {
			this.name.color = new Color(122.0f/255,238.0f/255,238.0f/255);
		}else {
			this.name.color = new Color(255.0f/255,255.0f/255,255.0f/255);
		}
	}

	public void setHeroEquipmentItemInfo(MarketPlaceScreen.HeroEquipmentItemInfo _itemInfo){
		this.heroEquipmentItemInfo = _itemInfo;
		// A race outside 1 to 3 leaves the previous race text in place.
		if(this.heroEquipmentItemInfo.race == 1){
			this.txtRace.text = LanguageManager.GetText("InventorScreenLabel100");
		}else if(this.heroEquipmentItemInfo.race == 2){
			this.txtRace.text = LanguageManager.GetText("InventorScreenLabel101");
		}else if(this.heroEquipmentItemInfo.race == 3){
			this.txtRace.text = LanguageManager.GetText("InventorScreenLabel102");
		}
		HeroES _heroES = CardHeroManager.getHero(this.myHeroItem.heroTypeId);
		// The attack type picks the bonus stat: 4 gives ignore-defense, 1 gives critical with a %
		// sign, 3 gives attack and 2 gives evasion. Any other type leaves the feature and bonus
		// labels as they were, and the HP bonus below is set in every case.
		if(_heroES.attackTypeHero == 4) {
			this.lbFeature.text = LanguageManager.GetText("InventorScreenLabel304") + ":";
			this.txtHpCardBonus.text = "+" + this.heroEquipmentItemInfo.casterIgnoreDefensePercent;
		}else if(_heroES.attackTypeHero == 1) {
			this.lbFeature.text = LanguageManager.GetText("InventorScreenLabel305") + ":";
			this.txtHpCardBonus.text = "+" + this.heroEquipmentItemInfo.casterCriticalPercent + "%";
		}else if(_heroES.attackTypeHero == 3) {
			this.lbFeature.text = LanguageManager.GetText("InventorScreenLabel306") + ":";
			this.txtHpCardBonus.text = "+" + this.heroEquipmentItemInfo.attack;
		}else if(_heroES.attackTypeHero == 2) {
			this.lbFeature.text = LanguageManager.GetText("InventorScreenLabel307") + ":";
			this.txtHpCardBonus.text = "+" + this.heroEquipmentItemInfo.casterEvasionPercent;
		}
		this.txtHpHeroBonus.text = "+" + this.heroEquipmentItemInfo.hp;
	}

	public void setInUse(bool inUse)
	{
	}
	/// <summary>
	/// Returns the item passed to the last setHeroItem call.
	/// </summary>
	public HeroItem getHeroItem(){
		return this.myHeroItem;
	}
}
