/// <summary>The tower under the name the tower answers use: the same screen as AssassinScreen.</summary>
public class TowerMainScreen : AssassinScreen {
	public static new AssassinScreen Instance { get { return AssassinScreen.Instance; } }
}
