using System.IO;
using Net;
using UnityEngine;

/// <summary>
/// The lucky box: the keys the hero holds and the price of one, opening a box, the reward it gave,
/// and the rank of the luckiest heroes. It reads the server's answers 256 to 259; the answers to the
/// tab's request, opening and buying lift the lock those showed.
/// </summary>
public class BoxLuckyScript : MonoBehaviour {
	public tk2dTextMesh keyLabel;
	public tk2dTextMesh priceLabel;
	public tk2dTextMesh rankLabel;
	public tk2dTextMesh rewardLabel;
	public GameObject reward;
	public int price;

	/// <summary>256: the keys, the price of a key.</summary>
	public void EventBoxLuckyShow(byte[] packetbody){
		BinaryReader reader = new BinaryReader(new MemoryStream(packetbody));
		setKeys(PacketBody.readInt(reader));
		price = PacketBody.readInt(reader);
		priceLabel.text = "" + price;
		LockScene.Instance.gameObject.SetActive(false);
	}

	/// <summary>257: the keys left, then what the box gave, which the event window shows: 1 an item (its id, amount and background), 2 a card (its base id).</summary>
	public void EventBoxLuckySubmit(byte[] packetbody){
		BinaryReader reader = new BinaryReader(new MemoryStream(packetbody));
		setKeys(PacketBody.readInt(reader));
		EventGroup group = MainMenuScreen.Instance.eventGroup;
		if(PacketBody.readInt(reader) == 2) group.setShowCardBoxLucky(PacketBody.readInt(reader));
		else group.setShowItemBoxLucky(PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readInt(reader));
		LockScene.Instance.gameObject.SetActive(false);
	}

	/// <summary>258: the names of the ranked heroes, best first.</summary>
	public void EventBoxLuckyRank(byte[] packetbody){
		string[] names = PacketBody.readStrings(new BinaryReader(new MemoryStream(packetbody)));
		rankLabel.text = string.Join("\n", names);
	}

	/// <summary>259: the keys after buying.</summary>
	public void EventLuckyBuy(byte[] packetbody){
		setKeys(PacketBody.readInt(new BinaryReader(new MemoryStream(packetbody))));
		LockScene.Instance.gameObject.SetActive(false);
	}

	void setKeys(int keys){
		keyLabel.text = "" + keys;
	}

	public void setShowItemBoxLucky(int itemId, int amount, int indexbg){
		rewardLabel.text = LanguageManager.GetText("textItem") + " " + itemId + " x" + amount;
		reward.SetActive(true);
	}

	public void setShowCardBoxLucky(int baseId){
		Card card = KingdomScreen.gstore.isCardById(baseId);
		rewardLabel.text = card != null ? card.Name() : LanguageManager.GetText("textCard") + " " + baseId;
		reward.SetActive(true);
	}

	void Open(){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_BoxLucky_Submit();
	}

	void Buy(){
		LockScene.Instance.gameObject.SetActive(true);
		PacketController.Event_BoxLucky_Buy();
	}
}
