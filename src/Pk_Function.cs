using System.Net.Sockets;

/// <summary>The player's hero, the replay kept and the time format, as the arena champion screen reads them.</summary>
public class Pk_Function {
	public static int replayType;

	public static Hero myHero { get { return UserManager.INSTANCE.MY_HERO; } }

	public static TcpClient localServerConnecter {
		get { return AppController.Instance == null ? null : AppController.Instance._socketClient; }
	}

	public static string formatTimeMilestone(int seconds, bool withHours){
		return Utilities.formatDHMS(seconds, withHours);
	}
}
