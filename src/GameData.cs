public class GameData {
	/// <summary>The logged-in hero.</summary>
	public static Hero playerInfo { get { return UserManager.INSTANCE.MY_HERO; } }
	public static int soundOn = 1;
	/// <summary>The replay the server sent last (packet 418), and the match of it being watched.</summary>
	public static object replayData { get { return Net.ClientState.match; } }
	public static int watchedMatch;

	public static string FormatDuration(int seconds, bool withHours){
		return Utilities.formatDHMS(seconds, withHours);
	}

	/// <summary>The game's running state; stopTouch blocks the map and page drags.</summary>
	public static GameData Instance = new GameData();
	public bool stopTouch;
}
