using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CardHeroManager {
	static Dictionary<int, HeroES> heroes;

	/// <summary>The kind of hero item, from the hero types file Resources/heroes ("id|name|info|type|attackTypeHero" lines).</summary>
	public static HeroES getHero(int heroTypeId){
		if(heroes == null){
			heroes = new Dictionary<int, HeroES>();
			var file = Resources.Load("heroes") as TextAsset;
			foreach(var line in file.text.Split('\n')){
				var f = line.TrimEnd('\r').Split('|');
				if(f.Length == 5 && !line.StartsWith("#")) heroes[int.Parse(f[0])] = new HeroES { name = f[1], info = f[2], type = int.Parse(f[3]), attackTypeHero = int.Parse(f[4]) };
			}
		}
		return heroes.GetValueOrDefault(heroTypeId);
	}

	/// <summary>
	/// The avatars a user may take: the art items of the items table (packet 1008) that AvatarGame shows, each the card
	/// bundle's texture of its id cropped where the item says.
	/// </summary>
	public static List<AvatarUser> listAvatarUser {
		get { return DataGameLogic.Instance.items.Values.Select(Avatar).ToList(); }
	}

	public static AvatarUser getAvatarUser(int id){
		ItemData item = DataGameLogic.Instance.GetItemByItemID(id);
		return item == null ? null : Avatar(item);
	}

	static AvatarUser Avatar(ItemData item){
		return new AvatarUser { id = item.itemID, positionX = item.x_axis, positionY = item.y_axis, width = item.textureWidth, height = item.textureHeight };
	}

	/// <summary>A server time in seconds since 1970 (UTC) as a local date.</summary>
	public static DateTime convertDateTimeFromDateTimeSecond(long seconds){
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
	}
}
