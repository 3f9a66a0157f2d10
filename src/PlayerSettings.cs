/// <summary>The player's tutorial progress.</summary>
public class PlayerSettings {
	public static int tutorial;
	public static int tutorialLevel;
}
