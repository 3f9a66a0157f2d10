/*
 * Runs an eight-fighter knockout bracket screen. On Start it asks the server for the championship
 * state, and the server callbacks fill in fighters and results, which the screen shows by turning
 * bracket slots on and off. FightingTour8Result plays the results out on a timer chain:
 * round1_4_fighting, round1_4_finish, round1_2, round1_2_fighting, round1_2_finish, round1_1,
 * round1_1_fighting, round_finish. Each finish step hides the losers, posts match lines to chat
 * and highlights the player's bet. FightingTour8Result2FinishNow and FightingTour8Result2FinishEnd
 * instead show the finished bracket at once and count down to the next championship. Chat lines
 * are shown and also stored in MessageLogs.logFreeArenaChampions, which FightingTour2 replays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FreeArenaChampionScript : MonoBehaviour, ItemFreeArenaRaceInterface, MessageInterface
{
	public const int ROOM_GLOBAL_ID = 1;
	/// <summary>
	/// Chat room id that SendMessage passes to the online chat.
	/// </summary>
	public const int ROOM_LIEN_DAU = 2;
	public InforTextChat infoChats;
	public static FreeArenaChampionScript instance;
	public float countTime;
	/// <summary>
	/// Bracket slots by stage: eight first-round slots, four semifinal slots, two final slots and
	/// the champion slot; the code indexes them directly, so the arrays need exactly those lengths.
	/// </summary>
	public ItemFreeArenaRaceScript[] itemRace_18;
	public ItemFreeArenaRaceScript[] itemRace_14;
	public ItemFreeArenaRaceScript[] itemRace_12;
	public ItemFreeArenaRaceScript itemRaceWin;
	public int typeFightTour2;
	public static int TYPE_BET = 1;
	public static int TYPE_RACE = 2;

	public tk2dTextMesh lbType ; 
	public PopupConfirmBetScript popupBet;

	public Hero[] fighters;
	/// <summary>
	/// Each stage holds indices into fighters: fight14 has the four first-round winners, fight12
	/// the two semifinal winners and fightwin the champion.
	/// </summary>
	public int[] fight18;
	public int[] fight14;
	public int[] fight12;
	public int fightwin;
	/// <summary>
	/// With TYPE_BET a tap opens the bet popup and Bet sends a bet; with TYPE_RACE, Bet only shows
	/// a notice.
	/// </summary>
	public int typeRoomRace ;
	public tk2dTextMesh lbTime;
	private int messCodeTour2;
	private string messColorTour2 ;
	/// <summary>
	/// Server-sent result lines for each stage; each finish step posts its list to chat.
	/// </summary>
	private List<string> match14R;
	private List<string> match12R;
	private List<string> match11R;

	/// <summary>
	/// Static, so it survives reloading this screen; an empty string means no bet has been placed.
	/// </summary>
	public static string nameMyBet = string.Empty;

	public tk2dTextMesh txtDatcuoc ; 
	public tk2dTextMesh lbDatcuoc ; 
	public float countRound = 1; public int maxCount = 180;
	public GameObject popupShowMatch ; 
	public Hero myBetFighter;
	/// <summary>
	/// When true, the end of the countdown loads the free arena screen; FinishNow sets it and
	/// FinishEnd clears it.
	/// </summary>
	private bool checkOpenFreeArena ; 

	public static FreeArenaChampionScript Instance { get { return instance; } }

	void Awake()
	{
		// Only one screen may be live. An older instance is destroyed; its OnDestroy, which runs
		// at the frame's end, sends the close message and leaves this one in the slot.
		if (instance != null) Destroy(instance.gameObject);
		instance = this;
	}

	void Start()
	{
		// The lock overlay stays up until FightingTour2 or initFightingTour8Result hides it once
		// server data arrives.
		LockScene.Instance.gameObject.SetActive(true);
		popupBet.gameObject.SetActive(false);
		infoChats.setMessageListener(this);
		// These placeholders are replaced by the server's array in the callbacks.
		fighters = new Hero[8];

		// Identity mapping, so fight18[2k] equals 2k, the even fighter of first-round match k; the
		// winner checks compare against it.
		fight18 = new int[]{0,1,2,3,4,5,6,7};
		fight14 = new int[4];
		fight12 = new int[2];

		MessageHandler.Free_Arena_Champions_Request();
	}


	void Update()
	{

	}

	/// <summary>
	/// Pairs the bracket so that slot k and slot k+4 hold fighters 2k and 2k+1, the two sides of
	/// match k. For example, slot 0 gets fighter 0 and slot 4 gets fighter 1.
	/// </summary>
	public void initFighters()
	{
		itemRace_18[0].setFighter(fighters[0]);
		itemRace_18[0].setListener(this);
		itemRace_18[1].setFighter(fighters[2]);
		itemRace_18[1].setListener(this);
		itemRace_18[2].setFighter(fighters[4]);
		itemRace_18[2].setListener(this);
		itemRace_18[3].setFighter(fighters[6]);
		itemRace_18[3].setListener(this);
		itemRace_18[4].setFighter(fighters[1]);
		itemRace_18[4].setListener(this);
		itemRace_18[5].setFighter(fighters[3]);
		itemRace_18[5].setListener(this);
		itemRace_18[6].setFighter(fighters[5]);
		itemRace_18[6].setListener(this);
		itemRace_18[7].setFighter(fighters[7]);
		itemRace_18[7].setListener(this);
	}
	public void init18()
	{
		itemRace_18[0].setActive();
		itemRace_18[1].setActive();
		itemRace_18[2].setActive();
		itemRace_18[3].setActive();
		itemRace_18[4].setActive();
		itemRace_18[5].setActive();
		itemRace_18[6].setActive();
		itemRace_18[7].setActive();


	}
	public void initFinal()
	{

		itemRace_14[0].setFighter(fighters[fight14[0]]);
		itemRace_14[1].setFighter(fighters[fight14[1]]);
		itemRace_14[2].setFighter(fighters[fight14[2]]);
		itemRace_14[3].setFighter(fighters[fight14[3]]);

		itemRace_12[0].setFighter(fighters[fight12[0]]);
		itemRace_12[1].setFighter(fighters[fight12[1]]);

		itemRaceWin.setFighter(fighters[fightwin]);
	}


	/// <summary>
	/// Shows all eight first-round slots and hides every later stage.
	/// </summary>
	public void round1_8()
	{
		itemRace_18[0].setActive();
		itemRace_18[1].setActive();
		itemRace_18[2].setActive();
		itemRace_18[3].setActive();
		itemRace_18[4].setActive();
		itemRace_18[5].setActive();
		itemRace_18[6].setActive();
		itemRace_18[7].setActive();


		itemRace_14[0].setInActive();
		itemRace_14[1].setInActive();
		itemRace_14[2].setInActive();
		itemRace_14[3].setInActive();

		itemRace_12[0].setInActive();
		itemRace_12[1].setInActive();

		itemRaceWin.setInActive();
	}
	/// <summary>
	/// For match k, a fight14[k] equal to 2k means the even fighter in slot k won. Passing false
	/// tells checkFighter that its second argument, slot k, won. Example: fight14[0]=0 leads to
	/// checkFighter(slot 4, slot 0, false).
	/// </summary>
	public void round1_4_fighting()
	{
		if(fight14[0]==fight18[0])
		{
			checkFighter(itemRace_18[4], itemRace_18[0], false);
		}else
		{
			checkFighter(itemRace_18[4], itemRace_18[0], true);
		}


		if(fight14[1]==fight18[2])
		{

			checkFighter(itemRace_18[5], itemRace_18[1], false);
		}else
		{

			checkFighter(itemRace_18[5], itemRace_18[1], true);
		}
		if(fight14[2]==fight18[4])
		{

			checkFighter(itemRace_18[6], itemRace_18[2], false);
		}else
		{

			checkFighter(itemRace_18[6], itemRace_18[2], true);
		}

		if(fight14[3]==fight18[6])
		{

			checkFighter(itemRace_18[7], itemRace_18[3], false);
		}else
		{

			checkFighter(itemRace_18[7], itemRace_18[3], true);
		}

		// The 5 s delay leaves time for the result popup, which checkFighter schedules at 4 s,
		// before the losers disappear.
		Invoke("round1_4_finish", 5f);

	}
	/// <summary>
	/// Hides each first-round loser with the same winner test as round1_4_fighting, reveals the
	/// semifinal, posts its result lines, highlights the bet, then starts the next stage.
	/// </summary>
	public void round1_4_finish()
	{

		if(fight14[0]==fight18[0])
		{
			itemRace_18[4].setInActive();
		}else
		{
			itemRace_18[0].setInActive();
		}


		if(fight14[1]==fight18[2])
		{

			itemRace_18[5].setInActive();
		}else
		{

			itemRace_18[1].setInActive();
		}
		if(fight14[2]==fight18[4])
		{

			itemRace_18[6].setInActive();
		}else
		{

			itemRace_18[2].setInActive();
		}

		if(fight14[3]==fight18[6])
		{

			itemRace_18[7].setInActive();
		}else
		{

			itemRace_18[3].setInActive();
		}

		itemRace_14[0].setActive();
		itemRace_14[1].setActive();
		itemRace_14[2].setActive();
		itemRace_14[3].setActive();

		for(int i = 0 ; i<match14R.Count ; i++){
			infoChats.AddText(match14R[i] , messColorTour2);
		}
		checkMyBet_14();

		round1_2();
	}

	/// <summary>
	/// Restarts the 15 s countdown and schedules the semifinal fights 10 s in.
	/// </summary>
	public void round1_2()
	{
		lbTime.text = LanguageManager.GetText("FreeArenaChampionScreenLabel24" );
		setStartTime(15);
		Invoke("round1_2_fighting", 10f);
	}
	public void round1_2_fighting(){
		// A first semifinal winner equal to fight14[0] means slot 0 won, so item1Win is true; the
		// second match checks against fight14[2].
		if(fight12[0]==fight14[0])
		{
			checkFighter(itemRace_14[0], itemRace_14[1], true);
		}else
		{
			checkFighter(itemRace_14[0], itemRace_14[1], false);
		}


		if(fight12[1]==fight14[2])
		{

			checkFighter(itemRace_14[2], itemRace_14[3], true);
		}else
		{

			checkFighter(itemRace_14[2], itemRace_14[3], false);
		}

		Invoke("round1_2_finish", 5f);
	}

	public void round1_2_finish(){
		// Hides the semifinal losers using the same tests as round1_2_fighting, then shows the
		// finalists.
		if(fight12[0]==fight14[0])
		{
			itemRace_14[1].setInActive();
		}else
		{
			itemRace_14[0].setInActive();
		}


		if(fight12[1]==fight14[2])
		{

			itemRace_14[3].setInActive();
		}else
		{

			itemRace_14[2].setInActive();
		}
		itemRace_12[0].setActive();
		itemRace_12[1].setActive();

		for(int i = 0 ; i<match12R.Count ; i++){
			infoChats.AddText(match12R[i] , messColorTour2);
		}
		checkMyBet_12();
		round1_1();
	}
	public void round1_1()
	{
		lbTime.text = LanguageManager.GetText("FreeArenaChampionScreenLabel25" );
		setStartTime(15);
		Invoke("round1_1_fighting", 10f);
	}
	/// <summary>
	/// The champion matching fight12[0] means final slot 0 won.
	/// </summary>
	public void round1_1_fighting()
	{
		if(fightwin == fight12[0])
		{
			checkFighter(itemRace_12[0], itemRace_12[1], true);
		}else
		{
			checkFighter(itemRace_12[0], itemRace_12[1], false);
		}

		Invoke("round_finish", 5f);
	}

	/// <summary>
	/// Last step of the chain; it starts no new countdown.
	/// </summary>
	public void round_finish()
	{
		if(fightwin == fight12[0])
		{
			itemRace_12[1].setInActive();
		}else
		{
			itemRace_12[0].setInActive();
		}
		for(int i = 0 ; i<match11R.Count ; i++){
			infoChats.AddText(match11R[i] , messColorTour2);
		}


		itemRaceWin.setActive();
		lbType.text  = LanguageManager.GetText("FreeArenaChampionScreenLabel26");
		checkMyBetWin();

	}

	/// <summary>
	/// Entry point for the betting room. It replays the stored chat log, lays out the round of
	/// eight and restores the server-known bet.
	/// </summary>
	public void FightingTour2(int _typeRoomRace, Hero[] _fighters, string _nameMyBet)
	{
		if(MessageLogs.logFreeArenaChampions.Count > 0){
			infoChats.AddMultiText(MessageLogs.logFreeArenaChampions);
		}
		typeRoomRace = _typeRoomRace;
		fighters= _fighters;

		initFighters();
		init18();

		// Prints the previous static bet, before it is replaced below.
		Debug.Log("nameMyBetnameMyBetnameMyBet:" + nameMyBet);

		// The server's bet replaces the static nameMyBet, so an empty value drops the bet of an
		// earlier championship.
		nameMyBet  = _nameMyBet;
		if(!_nameMyBet.Equals(string.Empty)){
			setDatcuoc(nameMyBet);

			checkMyBet_18();
		}

		LockScene.Instance.gameObject.SetActive(false);

		if(typeRoomRace == TYPE_BET)
		{
			lbType.text = LanguageManager.GetText("FreeArenaChampionScreenLabel27");
		}

	}

	/// <summary>
	/// Lays out the round of eight without touching bets or the type label.
	/// </summary>
	public void initFightingTour8Result(int _typeRoomRace, Hero[] _fighters)
	{
		LockScene.Instance.gameObject.SetActive(false);
		typeRoomRace = _typeRoomRace;
		fighters = _fighters;
		initFighters();
		init18();

	}

	public void On_SimpleTap(Hero _fighter)
	{
		// chi co cuoc khi o vong 8
		if(typeRoomRace == TYPE_BET)
		{
			popupBet.setShow(_fighter);
		}
	}

	public void Back()
	{
		infoChats.closeChat();
		LockScene.Instance.LoadLevel("PvpScreen");
	}

	/// <summary>
	/// Keeps the chosen fighter so that Fighting_Betting can record it when the server confirms.
	/// </summary>
	public void Bet(Hero _fighter)
	{
		Debug.Log("BetBetBetBetBet" + _fighter.heroID);

		//chi co cuoc khi o vong 8
		if(typeRoomRace == TYPE_BET)
		{
			myBetFighter = _fighter;
			MessageHandler.Free_Arena_Champions_Bet_Send(_fighter.heroID);
		}else{
			ThongBao.Instance.ShowInfo(LanguageManager.GetText("FreeArenaChampionScreenLabel21"));
		}

	}
	/// <summary>
	/// Starts the timed replay. Counting from this call: the first fights come at 10 s, the
	/// semifinal reveal at 15 s, the semifinal fights at 25 s, the final reveal at 30 s, the final
	/// fight at 40 s and round_finish at 45 s.
	/// </summary>
	public void FightingTour8Result(int[] _round14, int[] _round12, int _win,  int _messCodeTour2, string _messColorTour2, string[] _match14R, string[] _match12R, string[] _match11R)
	{
		typeRoomRace = TYPE_RACE ; 
		lbType.text = LanguageManager.GetText("FreeArenaChampionScreenLabel22");
		fight14 = _round14;
		fight12 = _round12;
		fightwin = _win;

		initFinal();
		lbTime.text = LanguageManager.GetText("FreeArenaChampionScreenLabel23");
		setStartTime (15);
		Invoke("round1_4_fighting", 10f);

		// The lists are set after the Invoke is scheduled; this works because round1_4_finish
		// first reads them 15 s later.
		this.messCodeTour2 = _messCodeTour2;
		this.messColorTour2 = _messColorTour2;

		this.match14R = new List<string>(_match14R);
		this.match12R = new List<string>(_match12R);
		this.match11R = new List<string>(_match11R);


	}




	/// <summary>
	/// Shows the whole finished bracket and every result line at once. It clears the stored chat
	/// log and arms checkOpenFreeArena, so that the countdown to the next championship ends by
	/// opening the free arena screen.
	/// </summary>
	public void FightingTour8Result2FinishNow(int[] _round14, int[] _round12, int _win,  int _messCodeTour2, string _messColorTour2, string[] _match14R, string[] _match12R, string[] _match11R,int nextFreeChampaionTime)
	{
		MessageLogs.logFreeArenaChampions.Clear();
		typeRoomRace = TYPE_RACE;
		lbType.text = LanguageManager.GetText("FreeArenaChampionScreenLabel26");
		fight14 = _round14;
		fight12 = _round12;
		fightwin = _win;
		initFighters();
		initFinal();
		this.messCodeTour2 = _messCodeTour2;
		this.messColorTour2 = _messColorTour2;

		this.match14R = new List<string>(_match14R);
		this.match12R = new List<string>(_match12R);
		this.match11R = new List<string>(_match11R);
		lbTime.text = LanguageManager.GetText("FreeArenaChampionScreenLabel20");
		setStartTime (nextFreeChampaionTime);
		checkOpenFreeArena = true ; 

		// These are the same loser tests as the timed finish steps, applied all together.
		if(fight14[0]==fight18[0])
		{
			itemRace_18[4].setInActive();
		}else
		{
			itemRace_18[0].setInActive();
		}


		if(fight14[1]==fight18[2])
		{

			itemRace_18[5].setInActive();
		}else
		{

			itemRace_18[1].setInActive();
		}
		if(fight14[2]==fight18[4])
		{

			itemRace_18[6].setInActive();
		}else
		{

			itemRace_18[2].setInActive();
		}

		if(fight14[3]==fight18[6])
		{

			itemRace_18[7].setInActive();
		}else
		{

			itemRace_18[3].setInActive();
		}





		itemRace_14[0].setActive();
		itemRace_14[1].setActive();
		itemRace_14[2].setActive();
		itemRace_14[3].setActive();

		if(fight12[0]==fight14[0])
		{
			itemRace_14[1].setInActive();
		}else
		{
			itemRace_14[0].setInActive();
		}


		if(fight12[1]==fight14[2])
		{

			itemRace_14[3].setInActive();
		}else
		{

			itemRace_14[2].setInActive();
		}
		itemRace_12[0].setActive();
		itemRace_12[1].setActive();
		if(fightwin == fight12[0])
		{
			itemRace_12[1].setInActive();
		}else
		{
			itemRace_12[0].setInActive();
		}



		itemRaceWin.setActive();




		for(int i = 0 ; i<match14R.Count ; i++){
			infoChats.AddText(match14R[i] , messColorTour2);
		}
		for(int i = 0 ; i<match12R.Count ; i++){
			infoChats.AddText(match12R[i] , messColorTour2);
		}
		for(int i = 0 ; i<match11R.Count ; i++){
			infoChats.AddText(match11R[i] , messColorTour2);
		}
	}



	/// <summary>
	/// Like FinishNow, but the result lines arrive as one list, and the end of the countdown leaves
	/// this screen open.
	/// </summary>
	public void FightingTour8Result2FinishEnd(int[] _round14End, int[] _round12End, int _winEnd,  int _messCodeTour2End, string _messColorTour2End, string[] _matchsEnd,int nextFreeChampaionTime)
	{
		MessageLogs.logFreeArenaChampions.Clear();
		typeRoomRace = TYPE_RACE;
		lbType.text = LanguageManager.GetText("FreeArenaChampionScreenLabel26");
		fight14 = _round14End;
		fight12 = _round12End;
		fightwin = _winEnd;

		initFighters();
		initFinal();

		this.messCodeTour2 = _messCodeTour2End;
		this.messColorTour2 = _messColorTour2End;

		lbTime.text = LanguageManager.GetText("FreeArenaChampionScreenLabel20");
		setStartTime (nextFreeChampaionTime);
		checkOpenFreeArena = false; 

		if(fight14[0]==fight18[0])
		{
			itemRace_18[4].setInActive();
		}else
		{
			itemRace_18[0].setInActive();
		}


		if(fight14[1]==fight18[2])
		{

			itemRace_18[5].setInActive();
		}else
		{

			itemRace_18[1].setInActive();
		}
		if(fight14[2]==fight18[4])
		{

			itemRace_18[6].setInActive();
		}else
		{

			itemRace_18[2].setInActive();
		}

		if(fight14[3]==fight18[6])
		{

			itemRace_18[7].setInActive();
		}else
		{

			itemRace_18[3].setInActive();
		}





		itemRace_14[0].setActive();
		itemRace_14[1].setActive();
		itemRace_14[2].setActive();
		itemRace_14[3].setActive();

		if(fight12[0]==fight14[0])
		{
			itemRace_14[1].setInActive();
		}else
		{
			itemRace_14[0].setInActive();
		}


		if(fight12[1]==fight14[2])
		{

			itemRace_14[3].setInActive();
		}else
		{

			itemRace_14[2].setInActive();
		}
		itemRace_12[0].setActive();
		itemRace_12[1].setActive();
		if(fightwin == fight12[0])
		{
			itemRace_12[1].setInActive();
		}else
		{
			itemRace_12[0].setInActive();
		}



		itemRaceWin.setActive();

		List<string> matchsEnd = new List<string>(_matchsEnd);
		for(int i = 0 ; i<matchsEnd.Count ; i++){
			infoChats.AddText(matchsEnd[i] , messColorTour2);
		}

	}

	/// <summary>
	/// Cancels any running countdown first, so two repeating timers never drive the same label.
	/// </summary>
	public void setStartTime(int countTime){
		maxCount = countTime;
		count = 0;
		CancelInvoke ("CountDownTime") ; 
		InvokeRepeating ("CountDownTime", 0f , 1f) ; 
	}


	public int count ;
	/// <summary>
	/// Ticks once per second, starting at once. With maxCount 15 the label shows 15, 14, … 0, and
	/// the tick that shows 0 cancels the timer.
	/// </summary>
	public void CountDownTime()
	{
		updateTextCountTime (maxCount - count);
		if(count >= maxCount)
		{
			CancelCountDownTime () ; 
		}
		count++;
	}


	public void CancelCountDownTime()
	{
		CancelInvoke ("CountDownTime") ; 
		if (checkOpenFreeArena) {
			checkOpenFreeArena = false ; 
			LockScene.Instance.LoadLevel("FreeArenaScreen","MainMenuScreen");
		}
	}

	public tk2dTextMesh txtTime ; 
	/// <summary>
	/// 51–99 turns yellow and below 50 turns red; at exactly 50 and at 100 or more the color is
	/// left as it was.
	/// </summary>
	public void updateTextCountTime(int time)
	{
		txtTime.text = formatTime (time);
		if (time > 50 && time < 100) {
			txtTime.color = Color.yellow;
		} else if(time < 50) {
			txtTime.color = Color.red;
		}
	}

	public string formatTime(int time){
		return Pk_Function.formatTimeMilestone (time , true);
	}

	/// <summary>
	/// Matches the slot's fighter to the player by nickname; an empty slot gives false.
	/// </summary>
	public bool checkMyFighter(ItemFreeArenaRaceScript item1)
	{
		if(item1.fighter != null)
			if(Pk_Function.myHero.nickName.Equals(item1.fighter.nickName))
			{
				return true;
			}
		return false;

	}
	public void setWin()
	{
		popupShowMatch.GetComponent<PopUpShowMatch>().setWin();
	}
	public void setFail()
	{
		popupShowMatch.GetComponent<PopUpShowMatch>().setLose();
	}
	/// <summary>
	/// Acts only when the player fights in this match, and reads both fighters' nicknames, so both
	/// slots must be filled. The win or loss screen follows 4 s later.
	/// </summary>
	public void checkFighter(ItemFreeArenaRaceScript item1, ItemFreeArenaRaceScript item2, bool item1Win)
	{
		if((checkMyFighter(item1)||(checkMyFighter(item2))))
		{
			popupShowMatch.gameObject.SetActive(true);
			popupShowMatch.GetComponent<PopUpShowMatch>().setFightting(item1.fighter.nickName, item2.fighter.nickName);
			if(item1Win)
			{
				if(checkMyFighter(item1))
				{
					Invoke("setWin", 4);
				}else
				{
					Invoke("setFail", 4f);
				}
			}else
			{
				if(checkMyFighter(item2))
				{
					Invoke("setWin", 4f);
				}else
				{
					Invoke("setFail", 4f);
				}
			}
		}
	}




	#region dat cuoc
	/// <summary>
	/// Shows the bet label and the chosen fighter's name.
	/// </summary>
	public void setDatcuoc(string _nameHero)
	{
		txtDatcuoc.text = string.Empty + _nameHero;
		txtDatcuoc.gameObject.SetActive(true);
		lbDatcuoc.gameObject.SetActive(true);
	}
	/// <summary>
	/// Server reply to a bet. On success it records the nickname in the static bet and highlights
	/// it; on failure it forgets the chosen fighter.
	/// </summary>
	public void Fighting_Betting(bool isSuccess)
	{
		if(isSuccess)
		{
			if(myBetFighter !=null )
			{
				setDatcuoc(myBetFighter.nickName);
				nameMyBet = myBetFighter.nickName;
				checkMyBet_18();
			}
		}else
		{
			myBetFighter = null;
		}
	}

	/// <summary>
	/// Highlights the first slot whose nickname matches the bet. Slots with no fighter are skipped.
	/// </summary>
	public void checkMyBet_18()
	{
		if(!nameMyBet.Equals(string.Empty)){
			for(int i = 0; i< 8; i++)
			{
				if(itemRace_18[i].fighter != null)
				{
					if(itemRace_18[i].fighter.nickName.Equals(nameMyBet))
					{
						itemRace_18[i].setSelected();
						break;
					}
				}
			}
		}
	}
	public void checkMyBet_14(){
		if(!nameMyBet.Equals(string.Empty)){
			for(int i = 0; i< 4; i++)
			{
				if(itemRace_14[i].fighter != null)
				{
					if(itemRace_14[i].fighter.nickName.Equals(nameMyBet))
					{
						itemRace_14[i].setSelected();
						break;
					}
				}
			}
		}
	}
	public void checkMyBet_12()
	{
		if(!nameMyBet.Equals(string.Empty)){
			for(int i = 0; i< 2; i++)
			{
				if(itemRace_12[i].fighter != null)
				{
					if(itemRace_12[i].fighter.nickName.Equals(nameMyBet))
					{
						itemRace_12[i].setSelected();
						break;
					}
				}
			}
		}
	}
	public void checkMyBetWin()
	{

		if(!nameMyBet.Equals(string.Empty)){
			if(itemRaceWin.fighter != null)
			{
				if(itemRaceWin.fighter.nickName.Equals(nameMyBet))
				{
					itemRaceWin.setSelected();
				}
			}
		}
	}
	#endregion

	public void ChatJoinToRoom()
	{
	}

	/// <summary>
	/// Sends the player's line to the room and logs it with a fixed color; the line is not added to
	/// infoChats here.
	/// </summary>
	public void SendMessage(string message)
	{
		MessageHandler.SendMessageToChatOnline(ROOM_LIEN_DAU, message);
		MessageWorldChat messageWorldChat = new MessageWorldChat();
		messageWorldChat.defaultMessageChatBox = Pk_Function.myHero.nickName + " : " + message;
		messageWorldChat.colorMessageChatBox = "f230c1FF";
		MessageLogs.logFreeArenaChampions.Add(messageWorldChat);
	}





	public void SendHeroPrivateMessage(string heroname,string message)
	{
	}



	/// <summary>
	/// Shows the incoming line and also logs it, so FightingTour2 can replay it.
	/// </summary>
	public void ChatReceiveMessage(string message ,string colorCode)
	{
		infoChats.AddText(message , colorCode)  ; 
		MessageWorldChat messageWorldChat = new MessageWorldChat();
		messageWorldChat.defaultMessageChatBox = string.Empty + message;
		messageWorldChat.colorMessageChatBox = colorCode;
		MessageLogs.logFreeArenaChampions.Add(messageWorldChat);
	}

	/// <summary>
	/// The UI work is queued to the main thread because it touches Unity objects. Result 0, or a
	/// missing server connector, shows a notice; result 1 opens the battle screen; any other value
	/// only hides the lock overlay.
	/// </summary>
	public void ShowNextScreenReplay(int result)
	{
		Pk_Function.replayType = 0;
		ThreadControl.QueueOnMainThread(delegate() 
		{
			LockScene.Instance.gameObject.SetActive(false);
			if(result == 0 || Pk_Function.localServerConnecter == null){
				ThongBao.Instance.ShowInfo(LanguageManager.GetText("FreeArenaChampionScreenLabel28"));
				return ;
			}
			
			if(result == 1){
				infoChats.closeChat();
				LockScene.Instance.LoadLevel("WarScreen");
			}
		});
	}

	/// <summary>
	/// The instance check keeps a newer screen, already set by Awake, from being cleared.
	/// </summary>
	private void OnDestroy(){
		MessageHandler.Free_Arena_Champions_Close();
		if (instance == this) instance = null;
	}


	#region gotoScreen
	/// <summary>
	/// Each navigation method closes the chat before the scene changes.
	/// </summary>
	public void gotoEditDeckScreen()
	{
		infoChats.closeChat();
		LockScene.Instance.LoadLevel("EditDeckScreen");
	}

	public void gotoShopItemScreen()
	{
		infoChats.closeChat();
		LockScene.Instance.LoadLevel("ShopItemScreen");
	}

	public void gotoInventoryScreen()
	{
		infoChats.closeChat();
		LockScene.Instance.LoadLevel("InventorScreen");
	}

	public void gotoIntro ()
	{
		// Loads the intro prefab from Resources and shows it with localized text.
		Intro intro = Instantiate (Resources.Load ("Intro", typeof(Intro))) as Intro;
		
		intro.showIntro (LanguageManager.GetText ("Tamtoc"));
	}

	#endregion

}
