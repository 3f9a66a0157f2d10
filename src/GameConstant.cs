/// <summary>The replay chosen in the free arena.</summary>
public class GameConstant {
	public static int REPLAY_INDEX;
	public static object CHỌN_REPLAY { get { return GameData.replayData; } }
}
