using System;
using System.Collections.Generic;
using System.Linq;

public class CardHeroManager {
	public static Dictionary<int, HeroES> heroes = new Dictionary<int, HeroES>();

	public static HeroES getHero(int heroTypeId){
		return heroes.GetValueOrDefault(heroTypeId);
	}

	/// <summary>
	/// The avatars a user may take: a user avatar is a card's art (the card bundle's texture of that id), cropped where
	/// the base card (packet 1002) says its art sits.
	/// </summary>
	public static List<AvatarUser> listAvatarUser {
		get { return A.k.cardBases.Values.Select(b => new AvatarUser { id = b.dwi, positionX = b.rectX, positionY = b.rectY, width = b.rectWidth, height = b.rectHeight }).ToList(); }
	}

	public static AvatarUser getAvatarUser(int id){
		return listAvatarUser.Find(a => a.id == id);
	}

	/// <summary>A server time in seconds since 1970 (UTC) as a local date.</summary>
	public static DateTime convertDateTimeFromDateTimeSecond(long seconds){
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
	}
}
