using System.IO;
using Net;

/// <summary>
/// The network reader's packets: the answers that Net.PacketHandler has no case for are handed here to the screen
/// method that takes them, with the values of its parameters read in order; every other packet goes on
/// to Net.PacketHandler.packetListened. An answer comes back under the number of the request it answers: the event
/// window's tabs (260 to 268, whose answers lift the lock the tab showed), the hammers bought (712), the
/// arena's state and rounds (5103, a kind first), the arena room joined (5105, a kind first), the arena
/// champion's fighters and rounds (5100, a kind first), the bet (5102) and the card shared (1033, 1034: the
/// answer lifts the lock the share showed). A chat line of the arena's room
/// (751) is also shown on the arena screen open.
/// </summary>
public class Answers {
	/// <summary>The colour of the lines that others say in the arena's room.</summary>
	public const string CHAT_COLOR = "ffffffFF";

	public static void packetListened(Packet pack){
		if(pack == null || !answer(pack.type, new BinaryReader(new MemoryStream(pack.getBody())))){
			PacketHandler.packetListened(pack);
		}
		if(pack != null && pack.type == 751) arenaChat(new BinaryReader(new MemoryStream(pack.getBody())));
	}

	static bool answer(int type, BinaryReader reader){
		switch(type){
		case 712:
			if(UpgradeItemScreen.Instance != null) UpgradeItemScreen.Instance.BuyBuaSuccess(PacketBody.readInt(reader));
			return true;
		case 5100:
			if(FreeArenaChampionScript.Instance != null) champion(FreeArenaChampionScript.Instance, PacketBody.readInt(reader), reader);
			return true;
		case 5102:
			if(FreeArenaChampionScript.Instance != null) FreeArenaChampionScript.Instance.Fighting_Betting(PacketBody.readInt(reader) == 1);
			return true;
		case 1033:
		case 1034:
			LockScene.Instance.gameObject.SetActive(false);
			return true;
		case 5103:
			if(FreeArenaScreenScript.Instance != null) arena(FreeArenaScreenScript.Instance, PacketBody.readInt(reader), reader);
			return true;
		case 5105:
			if(FreeArenaScreenScript.Instance != null) arenaRoom(FreeArenaScreenScript.Instance, PacketBody.readInt(reader), reader);
			return true;
		}
		if(type < 260 || type > 268) return false;
		if(MainMenuScreen.Instance != null) events(MainMenuScreen.Instance.eventGroup, type, reader);
		LockScene.Instance.gameObject.SetActive(false);
		return true;
	}

	/// <summary>The event window's tabs: 260 the gifts to exchange, 261 the one exchanged, 262 the check-in days, 263 the day taken, 264 the prophecy, 265 the secret shop's quests and items, 266 the item bought, 267 the prophecy's energy taken, 268 the quest's reward taken.</summary>
	static void events(EventGroup group, int type, BinaryReader reader){
		switch(type){
		case 260:
			group.getListEventGiftExchange(read<GiftExchangeData[]>(reader));
			break;
		case 261:
			group.getExchangeItem(PacketBody.readInt(reader));
			break;
		case 262:
			group.getListEventCheckin(PacketBody.readInt(reader), read<CheckinGiftData[]>(reader));
			break;
		case 263:
			group.getReceiveCheckinGift(PacketBody.readInt(reader));
			break;
		case 264:
			group.getProphetShow(PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readInt(reader));
			break;
		case 265:
			group.getListQuest(PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readInt(reader), read<SecretShopData[]>(reader));
			group.getListShop(PacketBody.readInt(reader), read<SecretShopData[]>(reader));
			break;
		case 266:
			group.buySecretShopSuccess(PacketBody.readInt(reader));
			break;
		case 267:
			group.getProphetEnergy(PacketBody.readInt(reader));
			break;
		case 268:
			group.receiveSecretQuestReward(PacketBody.readInt(reader));
			break;
		}
	}

	/// <summary>Where the arena stands (5103): the waiting time, the rooms' states, the rounds of 32, 16 and 8, and the move to the champion.</summary>
	static void arena(FreeArenaScreenScript arena, int kind, BinaryReader reader){
		switch(kind){
		case 1: arena.joinFightingRoom(PacketBody.readInt(reader)); break;
		case 2: arena.myjoinFightingRoom(PacketBody.readInt(reader), PacketBody.readInt(reader)); break;
		case 3: arena.listRoomStatus(PacketBody.readInts(reader), PacketBody.readInts(reader), PacketBody.readInts(reader)); break;
		case 4: arena.fighting_list_room_waiting(PacketBody.readInts(reader)); break;
		case 5: arena.fighting_list_room_fighting(PacketBody.readInts(reader)); break;
		case 6: arena.setRoomFighting(PacketBody.readInt(reader)); break;
		case 7: arena.ShowPopupThongbao(PacketBody.readString(reader)); break;
		case 8: arena.ShowPopupNextRound(PacketBody.readInt(reader)); break;
		case 9: arena.setTimeNextRound32(PacketBody.readInt(reader)); break;
		case 10: arena.fighting_list_tour32(PacketBody.readStrings(reader), PacketBody.readInt(reader)); break;
		case 11: arena.fighting_tour32_choose(PacketBody.readInt(reader), PacketBody.readInt(reader)); break;
		case 12: arena.fighting_tour32_result(PacketBody.readInts(reader), PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readStrings(reader)); break;
		case 13: arena.showResult16(PacketBody.readStrings(reader), PacketBody.readInts(reader), PacketBody.readInt(reader)); break;
		case 14: arena.fighting_tour16_result(PacketBody.readStrings(reader), PacketBody.readInts(reader), PacketBody.readInts(reader), PacketBody.readInt(reader)); break;
		case 15: arena.fighting_tour16_result(PacketBody.readInts(reader), PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readStrings(reader)); break;
		case 16: arena.fighting_change_session(); break;
		}
	}

	/// <summary>The arena room joined (5105): the join's outcome, a fight at once, the fight in the own room, the loss.</summary>
	static void arenaRoom(FreeArenaScreenScript arena, int kind, BinaryReader reader){
		switch(kind){
		case 1: arena.fightFighting(PacketBody.readInt(reader), PacketBody.readInt(reader)); break;
		case 2: arena.myfightFighting(PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readString(reader)); break;
		case 3: arena.fighting_room_fighting(PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readString(reader)); break;
		case 4: arena.fighting_room_loser(PacketBody.readInt(reader), PacketBody.readInt(reader)); break;
		}
	}

	/// <summary>The champion's fighters and rounds (5100): the betting round, the fighters alone, the rounds to play, the rounds ended (then the arena again, or not).</summary>
	static void champion(FreeArenaChampionScript champion, int kind, BinaryReader reader){
		switch(kind){
		case 1:
			champion.FightingTour2(PacketBody.readInt(reader), read<Hero[]>(reader), PacketBody.readString(reader));
			break;
		case 2:
			champion.initFightingTour8Result(PacketBody.readInt(reader), read<Hero[]>(reader));
			break;
		case 3:
			champion.FightingTour8Result(PacketBody.readInts(reader), PacketBody.readInts(reader), PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readStrings(reader), PacketBody.readStrings(reader), PacketBody.readStrings(reader));
			break;
		case 4:
			champion.FightingTour8Result2FinishNow(PacketBody.readInts(reader), PacketBody.readInts(reader), PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readStrings(reader), PacketBody.readStrings(reader), PacketBody.readStrings(reader), PacketBody.readInt(reader));
			break;
		case 5:
			champion.FightingTour8Result2FinishEnd(PacketBody.readInts(reader), PacketBody.readInts(reader), PacketBody.readInt(reader), PacketBody.readInt(reader), PacketBody.readString(reader), PacketBody.readStrings(reader), PacketBody.readInt(reader));
			break;
		}
	}

	/// <summary>A line of 751 (room, text, sender, sender's value, icon) said in the arena's room, on the arena screen open.</summary>
	static void arenaChat(BinaryReader reader){
		var roomId = PacketBody.readInt(reader);
		var message = PacketBody.readString(reader);
		var line = PacketBody.readString(reader) + " : " + message;
		if(roomId != MessageLogs.roomLienDau) return;
		if(FreeArenaScreenScript.Instance != null){
			FreeArenaScreenScript.Instance.ChatReceiveMessage(line, CHAT_COLOR);
		}else if(FreeArenaChampionScript.Instance != null){
			FreeArenaChampionScript.Instance.ChatReceiveMessage(line, CHAT_COLOR);
		}
	}

	static T read<T>(BinaryReader reader){
		return (T)PacketBody.read(reader, typeof(T));
	}
}
