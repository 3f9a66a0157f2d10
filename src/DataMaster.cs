using System.Collections.Generic;
using Net;

/// <summary>The game's master data as the upgrade screen reads it: card kinds, shop items and tutorial steps.</summary>
public class DataMaster {
	public static readonly DataMaster instance = new DataMaster();
	public bool isTutorial;
	public int[] tutorialSteps = new int[10];
	public Dictionary<int, ShopItemData> shopItems = new Dictionary<int, ShopItemData>();

	public Dictionary<int, CardBase> GetCharactersDictionary(){
		return ClientState.cardBases;
	}

	public CardBase GetAtkDefByCardType(int cardType){
		return ClientState.getCardBase(cardType);
	}

	public ShopItemData GetShopItemsById(int id){
		return shopItems.GetValueOrDefault(id);
	}
}
