/// <summary>The clan screen under the name the clan items and the promotion answers use: the same screen as ClanScreenNew.</summary>
public class ClanScreen : ClanScreenNew {
	public static new ClanScreenNew Instance { get { return ClanScreenNew.Instance; } }
}
