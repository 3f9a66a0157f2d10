/// <summary>The player's hero as the screens read it.</summary>
public class PlayerData {
	static readonly PlayerData instance = new PlayerData();
	public static PlayerData Instance { get { return instance; } }

	/// <summary>The name of the logged-in hero, as the server addressed it.</summary>
	public string heroofUserName { get { return Net.ClientState.route.heroName; } }

	/// <summary>The level of the hero in play.</summary>
	public static int level { get { return Net.ClientState.hero != null ? Net.ClientState.hero.level : 0; } }
}
