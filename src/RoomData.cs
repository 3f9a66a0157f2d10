/// <summary>Addresses the game reads from its settings.</summary>
public class RoomData {
	/// <summary>The base address of the asset bundles, ending in "/".</summary>
	public static string gameconfigChallengeJson = AppController.setting("bundles");
}
