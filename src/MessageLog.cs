global using MessageWorldChat = MessageLog;

/// <summary>One line of an arena chat log: the text and its colour (hex RGBA).</summary>
public class MessageLog {
	public string log = string.Empty;
	public string logColor = string.Empty;

	public string defaultMessageChatBox { get { return log; } set { log = value; } }
	public string colorMessageChatBox { get { return logColor; } set { logColor = value; } }
}
