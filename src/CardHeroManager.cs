using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class CardHeroManager {
	//@part A
	public static Dictionary<int, HeroES> heroes = new Dictionary<int, HeroES>();

	public static HeroES getHero(int heroTypeId){
		HeroES hero;
		heroes.TryGetValue(heroTypeId, out hero);
		return hero;
	}

	//@part B2
}
