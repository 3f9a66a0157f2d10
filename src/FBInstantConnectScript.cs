/// <summary>The player's account: its balance, as packet 59 sent it.</summary>
public class FBInstantConnectScript {
	public static readonly FBInstantConnectScript instance = new FBInstantConnectScript();
	public A.dn balance { get { return A.k.aae; } }
}
