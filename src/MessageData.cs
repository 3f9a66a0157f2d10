/// <summary>Records of the shop messages.</summary>
public class MessageData {
	/// <summary>A pack for sale: its id, name, price and the items it holds.</summary>
	public class VipPackage {
		public int idPack;
		public string namePack;
		public int costItemPack;
		public ItemDesc[] itemDescPacks;
	}

	/// <summary>One reward: type 1 an item (spec 2020 gold, 2021 silver, 2024 exp), 2 a card, 3 a god; spec 0 is a random one of that star.</summary>
	public class ItemDesc {
		public int type;
		public int spec;
		public int num;
		public int star;
	}
}
