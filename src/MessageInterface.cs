/// <summary>The screen that a chat box hands what the player types to, and that receives the room's messages.</summary>
public interface MessageInterface {
	void SendMessage(string message);
	void SendHeroPrivateMessage(string heroname, string message);
	void ChatReceiveMessage(string message, string colorCode);
	void ChatJoinToRoom();
}
