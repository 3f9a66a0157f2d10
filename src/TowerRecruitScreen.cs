/// <summary>The tower's recruits under the name the recruit answers use: the same screen as AssassinScreen.</summary>
public class TowerRecruitScreen : AssassinScreen {
	public static new AssassinScreen Instance { get { return AssassinScreen.Instance; } }
}
