using System.Collections.Generic;
using A;

/// <summary>The game's master data as the upgrade screen reads it: card kinds, shop items and tutorial steps.</summary>
public class DataMaster {
	public static readonly DataMaster instance = new DataMaster();
	public bool isTutorial;
	public int[] tutorialSteps = new int[10];
	public Dictionary<int, ShopItemData> shopItems = new Dictionary<int, ShopItemData>();

	public Dictionary<int, bo> GetCharactersDictionary(){
		return k.cardBases;
	}

	public bo GetAtkDefByCardType(int cardType){
		return k.imn(cardType);
	}

	public ShopItemData GetShopItemsById(int id){
		return shopItems.GetValueOrDefault(id);
	}
}
