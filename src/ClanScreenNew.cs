using UnityEngine;
using A;

/// <summary>The clans: the list, the hero's clan, its members and requests, and the clan tournament's rounds.</summary>
public class ClanScreenNew : MonoBehaviour {
	static ClanScreenNew instance;
	public static ClanScreenNew Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>Asks for the clans, the members, the requests to join and the clan shop.</summary>
	void Start(){
		AppController.send(new el(315));
		AppController.send(new el(317));
		AppController.send(new el(318));
		AppController.send(new el(329));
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
		AppController.send(new el(317));
	}

	/// <summary>A member was demoted: asks for the clan's members again (packet 317).</summary>
	public void UpdateHaCap(){
		AppController.send(new el(317));
	}

	public cn[] clans = new cn[0];
	public cn myClan;
	/// <summary>The tournament: the round shown (32, 16, 3, 2, or 0 at the end), the rooms, the fighters, the totals, the winner and the matches.</summary>
	public int tour;
	public bc[] fighters = new bc[0];
	public int currentClanId;
	public string[][] matches = new string[0][];

	public void getClanSuccess(cn[] clans, cn myClan){
		this.clans = clans;
		this.myClan = myClan;
	}

	public void createClanSuccess(cn clan){
		myClan = clan;
	}

	public void upgradeSuccess(cn clan){
		myClan = clan;
	}

	public void changeLeaderSuccess(cn clan){
		myClan = clan;
	}

	public void outClanSuccess(){
		myClan = null;
	}

	public void applyClanSuccess(){
	}

	public void setListMember(co[] members){
		groupThanhVien.SetListThanhVien(members);
	}

	public void setListRequest(cs[] requests){
		groupRequest.SetListThanhVien(requests);
	}

	public void setListShopClanItem(ei[] items){
	}

	/// <summary>Asks for the clan's members again; the server answers with packet 317.</summary>
	public void kickMemberSuccess(){
		AppController.send(new el(317));
	}

	/// <summary>Asks for the requests to join again; the server answers with packet 318.</summary>
	public void acceptSuccess(){
		AppController.send(new el(318));
	}

	public void rejectSuccess(){
		AppController.send(new el(318));
	}

	/// <summary>Asks for the clans again; the server answers with packet 315.</summary>
	public void changeSloganSuccess(){
		AppController.send(new el(315));
	}

	public void donateSuccess(){
		AppController.send(new el(315));
	}

	public void buyItemSuccess(int result){
	}

	/// <summary>Asks for the clan shop again; the server answers with packet 329.</summary>
	public void resetCDBuySuccess(){
		AppController.send(new el(329));
	}

	public void successBetting(int result){
	}

	public void Tour32(){
		tour = 32;
	}

	public void Battle_Tour32(int room1, int room2){
		tour = 32;
	}

	public void result32(int[] sumTotal, int winPoint, int idIcon, string nameMemberWin, string[] messMatchs){
		tour = 32;
		roundResult(sumTotal, winPoint, idIcon, nameMemberWin, messMatchs);
	}

	public void result16(int[] sumTotal, int winPoint, int idIcon, string nameMemberWin, string[] messMatchs){
		tour = 16;
		roundResult(sumTotal, winPoint, idIcon, nameMemberWin, messMatchs);
	}

	void roundResult(int[] sumTotal, int winPoint, int idIcon, string nameMemberWin, string[] messMatchs){
		matches = new[]{ messMatchs };
	}

	public void Tour2(){
		tour = 2;
	}

	public void result(int winPoint, bc[] fighters, string messRoundResult){
		this.fighters = fighters;
	}

	public void isTour3(int[] sumTotal1, int[] sumTotal2, int winRace, int winPoint, string[] match14, string[] match12, string[] match11, string idIcon){
		tour = 3;
		final(sumTotal1, sumTotal2, winRace, winPoint, idIcon, new[]{ match14, match12, match11 });
	}

	public void resultTour2(bc[] fighters, int[] sumTotal1, int[] sumTotal2, int winRace, int winPoint, string idIcon, string[] match14, string[] match12, string[] match11, int currentClanId){
		this.fighters = fighters;
		this.currentClanId = currentClanId;
		final(sumTotal1, sumTotal2, winRace, winPoint, idIcon, new[]{ match14, match12, match11 });
	}

	public void resultEnd(bc[] fighters, int[] sumTotal1, int[] sumTotal2, int winRace, int winPoint, string idIcon, string[] matchEnds, int currentClanId){
		tour = 0;
		this.fighters = fighters;
		this.currentClanId = currentClanId;
		final(sumTotal1, sumTotal2, winRace, winPoint, idIcon, new[]{ matchEnds });
	}

	void final(int[] sumTotal1, int[] sumTotal2, int winRace, int winPoint, string idIcon, string[][] matches){
		this.matches = matches;
	}
}
