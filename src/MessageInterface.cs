/// <summary>The screen that a chat box hands what the player types to.</summary>
public interface MessageInterface {
	void SendMessage(string message);
}
