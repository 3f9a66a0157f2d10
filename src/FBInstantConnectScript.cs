/// <summary>The player's account: its balance, as packet 59 sent it.</summary>
public class FBInstantConnectScript {
	public static readonly FBInstantConnectScript instance = new FBInstantConnectScript();
	public Net.Balance balance { get { return Net.ClientState.balance; } }
}
