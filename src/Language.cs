/// <summary>
/// The two languages the game knows: Vietnamese is 0, English 1.
/// </summary>
public enum Language {
	Vietnamese,
	English
}
