/// <summary>Where the game writes its files.</summary>
public class FilePath {
	public static string pathWriteData { get { return UnityEngine.Application.persistentDataPath; } }
}
