using UnityEngine;
using Net;

/// <summary>The clans: the members and requests to join of the hero's clan, and the clan tournament's packets.</summary>
public class ClanScreenNew : MonoBehaviour {
	static ClanScreenNew instance;
	public static ClanScreenNew Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>Asks for the members and the requests to join.</summary>
	void Start(){
		AppController.send(new Packet(317));
		AppController.send(new Packet(318));
	}

	/// <summary>The slots that show the members and the heroes asking to join.</summary>
	public GroupThanhVien groupThanhVien, groupRequest;

	/// <summary>The page of clan items shown; DragItemClan turns it.</summary>
	public int itemPage;

	public void NextItemPage(){
		itemPage++;
	}

	public void PreviewItemPage(){
		if(itemPage > 0) itemPage--;
	}

	/// <summary>A member was promoted: asks for the clan's members again (packet 317).</summary>
	public void UpdateThangCap(){
		AppController.send(new Packet(317));
	}

	/// <summary>A member was demoted: asks for the clan's members again (packet 317).</summary>
	public void UpdateHaCap(){
		AppController.send(new Packet(317));
	}

	public void getClanSuccess(Clan[] clans, Clan myClan){
	}

	public void createClanSuccess(Clan clan){
	}

	public void upgradeSuccess(Clan clan){
	}

	public void changeLeaderSuccess(Clan clan){
	}

	public void outClanSuccess(){
	}

	public void applyClanSuccess(){
	}

	public void setListMember(ClanMemberInfo[] members){
		groupThanhVien.SetListThanhVien(members);
	}

	public void setListRequest(ClanRequest[] requests){
		groupRequest.SetListThanhVien(requests);
	}

	public void setListShopClanItem(IRecord[] items){
	}

	/// <summary>Asks for the clan's members again; the server answers with packet 317.</summary>
	public void kickMemberSuccess(){
		AppController.send(new Packet(317));
	}

	/// <summary>Asks for the requests to join again; the server answers with packet 318.</summary>
	public void acceptSuccess(){
		AppController.send(new Packet(318));
	}

	public void rejectSuccess(){
		AppController.send(new Packet(318));
	}

	public void changeSloganSuccess(){
	}

	public void donateSuccess(){
	}

	public void buyItemSuccess(int result){
	}

	public void resetCDBuySuccess(){
	}

	public void successBetting(int result){
	}

	public void Tour32(){
	}

	public void Battle_Tour32(int room1, int room2){
	}

	public void result32(int[] sumTotal, int winPoint, int idIcon, string nameMemberWin, string[] messMatchs){
	}

	public void result16(int[] sumTotal, int winPoint, int idIcon, string nameMemberWin, string[] messMatchs){
	}

	public void Tour2(){
	}

	public void result(int winPoint, ClanWarFighter[] fighters, string messRoundResult){
	}

	public void isTour3(int[] sumTotal1, int[] sumTotal2, int winRace, int winPoint, string[] match14, string[] match12, string[] match11, string idIcon){
	}

	public void resultTour2(ClanWarFighter[] fighters, int[] sumTotal1, int[] sumTotal2, int winRace, int winPoint, string idIcon, string[] match14, string[] match12, string[] match11, int currentClanId){
	}

	public void resultEnd(ClanWarFighter[] fighters, int[] sumTotal1, int[] sumTotal2, int winRace, int winPoint, string idIcon, string[] matchEnds, int currentClanId){
	}
}
