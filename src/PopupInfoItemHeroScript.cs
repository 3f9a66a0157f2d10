/*
 * Fills an info popup for a hero item. setHeroItem shows the name, level, tier label, description
 * and name colour from the hero type. setHeroEquipmentItemInfo then shows race and bonuses. It
 * reads the hero stored by setHeroItem, so setHeroItem has to run first.
 */
using UnityEngine;

public class PopupInfoItemHeroScript : MonoBehaviour {
	public ItemHeroScript heroItem;
	public HeroItem myHeroItem;
	public tk2dTextMesh name, lbDatrangbi, txtLevel;
	public MarketPlaceScreen.HeroEquipmentItemInfo heroEquipmentItemInfo;
	public tk2dTextMesh txtRace, txtHpCardBonus, txtHpHeroBonus, txtLevelHero, txtInfo;
	public tk2dTextMesh lbFeature;
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void setHeroItem(HeroItem _heroItem){
		heroItem.setHeroItem(_heroItem);
		myHeroItem = _heroItem;
		HeroES _heroES = CardHeroManager.getHero(_heroItem.heroTypeId);
		name.text = _heroES.getHeroName();
		heroItem.setAmountInActive();
		txtLevel.text = "" + _heroItem.level;
		// The hero type sets the level label: 1 gives Lv10, 2 gives Lv20, 3 and 5 give Lv40, 4 and
		// 6 give Lv60, and any other type gives Lv40.
		if(_heroES.type == 1){
			txtLevelHero.text = "Lv10";
		}else if(_heroES.type == 2){
			txtLevelHero.text = "Lv20";
		}else if(_heroES.type == 3){
			txtLevelHero.text = "Lv40";
		}else if(_heroES.type == 4){
			txtLevelHero.text = "Lv60";
		}else if(_heroES.type == 5){
			txtLevelHero.text = "Lv40";
		}else if(_heroES.type == 6){
			txtLevelHero.text = "Lv60";
		}else{
			txtLevelHero.text = "Lv40";
		}
		txtInfo.text = "" + _heroES.getHeroInfo();
		
		// Types 1 to 5 each get their own name colour, and any other type is drawn white.
		if(_heroES.type == 1) {
			name.color = new Color(26.0f/255,156.0f/255,60.0f/255);
		}else if(_heroES.type == 2) {
			name.color = new Color(200.0f/255,87.0f/255,244.0f/255);
		}else if(_heroES.type == 3) {
			name.color = new Color(255.0f/255,49.0f/255,49.0f/255);
		}else if(_heroES.type == 4) {
			name.color = new Color(235.0f/255,225.0f/255,31.0f/255);
		}else if(_heroES.type == 5) {
			name.color = new Color(122.0f/255,238.0f/255,238.0f/255);
		}else {
			name.color = new Color(255.0f/255,255.0f/255,255.0f/255);
		}
	}

	public void setHeroEquipmentItemInfo(MarketPlaceScreen.HeroEquipmentItemInfo _itemInfo){
		this.heroEquipmentItemInfo = _itemInfo;
		// A race outside 1 to 3 leaves the race text as it was.
		if(this.heroEquipmentItemInfo.race == 1){
			this.txtRace.text = LanguageManager.GetText("InventorScreenLabel100");
		}else if(this.heroEquipmentItemInfo.race == 2){
			this.txtRace.text = LanguageManager.GetText("InventorScreenLabel101");
		}else if(this.heroEquipmentItemInfo.race == 3){
			this.txtRace.text = LanguageManager.GetText("InventorScreenLabel102");
		}
		HeroES _heroES = CardHeroManager.getHero(this.myHeroItem.heroTypeId);

		// The attack type picks which equipment stat fills the bonus label: 4 gives
		// ignore-defense, 1 gives critical (the only one shown with %), 3 gives attack and 2 gives
		// evasion. Any other type leaves the feature and bonus labels unchanged.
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

		// The HP bonus is set whatever the attack type.
		this.txtHpHeroBonus.text = "+" + this.heroEquipmentItemInfo.hp;
	}

	public void setInUse(bool inUse)
	{
	}

}
