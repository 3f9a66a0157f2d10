/// <summary>The tutorial being shown.</summary>
public class TutorialData {
	public static int typeTutorial;
}
