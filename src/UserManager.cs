/// <summary>The logged-in user, as the arena reads it.</summary>
public class UserManager {
	public static readonly UserManager INSTANCE = new UserManager();

	/// <summary>The hero the server addresses the packets to.</summary>
	public Hero MY_HERO {
		get { return new Hero { heroID = Net.ClientState.route.heroId, heroName = Net.ClientState.route.heroName, nickName = Net.ClientState.route.heroName }; }
	}
}
