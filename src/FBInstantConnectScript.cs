/// <summary>The player's account on the publisher's side: its balance.</summary>
public class FBInstantConnectScript {
	public static readonly FBInstantConnectScript instance = new FBInstantConnectScript();
	public Balance balance = new Balance();

	public class Balance {
		public int gold;
		public int silver;
	}
}
