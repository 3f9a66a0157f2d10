using System;
using System.Collections.Generic;

public class CardHeroManager {
	public static Dictionary<int, HeroES> heroes = new Dictionary<int, HeroES>();

	public static HeroES getHero(int heroTypeId){
		return heroes.GetValueOrDefault(heroTypeId);
	}

	/// <summary>Where each user avatar sits in its texture.</summary>
	public static List<AvatarUser> listAvatarUser = new List<AvatarUser>();

	public static AvatarUser getAvatarUser(int id){
		return listAvatarUser.Find(a => a.id == id);
	}

	/// <summary>A server time in seconds since 1970 (UTC) as a local date.</summary>
	public static DateTime convertDateTimeFromDateTimeSecond(long seconds){
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
	}
}
