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
	/// The avatars a user may take: a user avatar is a card's art (the card bundle's texture of that id), cropped where
	/// the base card (packet 1002) says its art sits.
	/// </summary>
	public static List<AvatarUser> listAvatarUser {
		get { return A.k.cardBases.Values.Select(Avatar).ToList(); }
	}

	public static AvatarUser getAvatarUser(int id){
		A.bo card = A.k.imn(id);
		return card == null ? null : Avatar(card);
	}

	static AvatarUser Avatar(A.bo card){
		return new AvatarUser { id = card.dwi, positionX = card.rectX, positionY = card.rectY, width = card.rectWidth, height = card.rectHeight };
	}

	/// <summary>A server time in seconds since 1970 (UTC) as a local date.</summary>
	public static DateTime convertDateTimeFromDateTimeSecond(long seconds){
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
	}
}
