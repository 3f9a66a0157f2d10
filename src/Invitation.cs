/// <summary>A mail in the inbox: state 0 is unread, 1 read.</summary>
public class Invitation {
	public string title;
	public string content;
	public long dateTime;
	public int senderAvatar;
	public int state;

	public string getInvitationTitle(){
		return title;
	}

	public string getInvitationContent(){
		return content;
	}
}
