/*
 * Drives a three-lane clan war screen in Unity. Start picks a join request from the previous
 * screen, and network callbacks then update scores, countdowns, the side-choice popup, the lane
 * buttons and the fighters in each lane. Most callbacks wrap their work in
 * ThreadControl.QueueOnMainThread; ShowStage, ShowScore, ShowMultiKill, ShowSlain,
 * ShowPositionMove and ShowStartTour run on the calling thread. The static camID, attdef and
 * screenPrevType outlive a scene reload, and they are used to filter callbacks for other wars and
 * to rejoin. Start creates the dictionaries and lane arrays that PlayStage reads, so lane updates
 * must not arrive before it runs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class WarClanScreen : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake. A newer copy destroys the older copy's GameObject, so the latest screen always
	/// wins. OnDestroy clears the field only if it still points at the object being destroyed.
	/// </summary>
	private static WarClanScreen instance;
	
	public static WarClanScreen Instance {
		get {
			return instance;
		}
	}
	
	void Awake() {
		if (instance != null) {
			Destroy(instance.gameObject);
		}
		instance = this;
	}
	
	public tk2dSpriteAnimator attPrefab;
	public tk2dSpriteAnimator defPrefab;
	/// <summary>
	/// Slots run from 0 to 11. A value of -1 for attackers or 12 for defenders is the "no front"
	/// value, and PlayStage's final check compares against it.
	/// </summary>
	public int attPosition1 = -1;
	public int defPosition1 = 12;
	public int attPosition2 = -1;
	public int defPosition2 = 12;
	public int attPosition3 = -1;
	public int defPosition3 = 12;
	/// <summary>
	/// Keyed by player name. A name must not appear in both dictionaries, and entries leave when
	/// their fighter dies or walks into a gate.
	/// </summary>
	public Dictionary<string, tk2dSpriteAnimator> listAtt;
	public Dictionary<string, tk2dSpriteAnimator> listDef;
	/// <summary>
	/// Each holds twelve player names, one per slot, as the lane was last drawn. After every stage
	/// PlayStage swaps in the incoming array itself, so it becomes the "previous" layout for the
	/// next update.
	/// </summary>
	String[] clanLane1;
	String[] clanLane2;
	String[] clanLane3;
	public tk2dSpriteAnimator[] spawnATT;
	public tk2dSpriteAnimator[] spawnDEF;
	public tk2dTextMesh scoreATT;
	public tk2dTextMesh scoreDEF;
	public tk2dTextMesh logWar;
	public List<string> listLogs;
	public tk2dTextMesh killedLabel;
	/// <summary>
	/// Combines the kill counts sent by the server with kills that PlayStage detects locally for
	/// the player.
	/// </summary>
	private int killed = 0;
	
	//POPUP
	public GameObject popupChoice;
	public tk2dTextMesh chienBaoLabel;
	
	//COUNT DOWN TEAM
	private int showPopup = 0;
	public tk2dTextMesh timeLabel1;
	public tk2dTextMesh timeLabel2;
	private int count1 = 0;
	private int count2 = 0;
	
	/// <summary>
	/// Static so that a reconnect can rejoin the same war. Callbacks whose camID differs from it
	/// are ignored.
	/// </summary>
	public static int camID = 0;
	public tk2dTextMesh labelTeam1;
	public tk2dTextMesh labelTeam2;
	private int maxT1 = 0;
	private int maxT2 = 0;
	
	public tk2dTextMesh startShowOject;
	
	//CHOICE LANE
	private int countDown = 0;
	public GameObject[] listButtonLanes;
	public tk2dTextMesh timeLanes;
	public tk2dTextMesh covu;
	
	//SHOW LIST RANK
	public GameObject listRank;
	public tk2dTextMesh listName;
	public tk2dTextMesh listLevel;
	public tk2dTextMesh listChienCong;
	/// <summary>
	/// Set to 1 by ChoiceLienMinh and to 2 by ChoiceActhan. A value of 1 puts the lane buttons on
	/// the left (x -586) and any other value puts them on the right (x 586). ShowEnd compares it
	/// with sizeWin, and ShowChat and Chat use it to pick the chat side.
	/// </summary>
	private static int attdef = 1;
	
	//END GROUP
	public GameObject endGroup;
	public tk2dSprite endSprite;
	public tk2dTextMesh endLabel;
	public tk2dTextMesh endInfoLabel;
	public tk2dTextMesh expLoriaLabel;
	public tk2dTextMesh congHienLoriaLabel;
	public tk2dTextMesh silverLoriaLabel;
	
	//CHAT
	public GameObject chat;
	public tk2dUIScrollableArea scroll;
	public tk2dUITextInput inputChat;
	public tk2dTextMesh infoChat;
	
	//MATCH LOG
	private string matchID = string.Empty;
	
	/// <summary>
	/// Static, so it keeps its value across the reload that comes with a reconnect. A value of 0
	/// means no join has been made yet.
	/// </summary>
	static int screenPrevType = 0; //1=PvpScreen 2=WorldScreen
	
	//CODE
	void Start () {
		// Each lane button bobs up and down 5 units in an endless ping-pong loop.
		foreach (GameObject button in listButtonLanes) {
			iTween.MoveBy(button, iTween.Hash("y", 5f, "time", .15f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeOutQuint));
		}
		// Twelve empty names give PlayStage a full previous layout on the first update. An empty
		// name matches no fighter key, so nothing there counts as moved or dead.
		clanLane1 = new String[]{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
		clanLane2 = new String[]{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
		clanLane3 = new String[]{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
		listAtt = new Dictionary<string, tk2dSpriteAnimator>();
		listDef = new Dictionary<string, tk2dSpriteAnimator>();		
		// The lock overlay stays up until a server callback such as ShowLoriaSeq hides it.
		LockScene.Instance.gameObject.SetActive(true);
		if(LockScene.lastScreen.Equals("PvpScreen")){
			screenPrevType = 1;
			// Entering from PvP always sends camID 0, while entering from the world sends the
			// stored camID.
			NetworkAPI.Instance.joinWarLoria(screenPrevType, 0);
		} else if (LockScene.lastScreen.Equals("WorldScreen")) { // la vao tu world
			screenPrevType = 2;
			NetworkAPI.Instance.joinWarLoria(screenPrevType, camID);
		} else { //la reconnect
			// Any other previous screen is treated as a reconnect and reuses the stored type and
			// camID. If screenPrevType is still 0, no join is sent and the lock stays visible.
			if(screenPrevType != 0) {
				NetworkAPI.Instance.joinWarLoria(screenPrevType, camID);
			}
		}
		if(EnergyCount.Instance.timeLoria > 0) {
			ThongBao.Instance.ShowInfo(LanguageManager.GetText("WarClanScreenLabel34"));
		}
	}
	
	void TweenedSomeValue( float val ) {
		// The alpha is applied only while all three buttons are visible. It starts from the first
		// button's color, so all three end up the same color.
		if (listButtonLanes[0].activeSelf && listButtonLanes[1].activeSelf && listButtonLanes[2].activeSelf) {
			Color newColor = listButtonLanes[0].GetComponentInChildren<tk2dSprite>().color;
			newColor.a = val;
			listButtonLanes[0].GetComponentInChildren<tk2dSprite>().color = newColor;
			listButtonLanes[1].GetComponentInChildren<tk2dSprite>().color = newColor;
			listButtonLanes[2].GetComponentInChildren<tk2dSprite>().color = newColor;
		}
	}
	void Update () {
	}
	
	public void ShowLoriaSeq(int seq, int _camID, int _showPopup, int _killed, int _choiceSize, int _scoreTeam1, int _scoreTeam2, int _time1, int _time2, int team1Co, int team2Co, int _maxTeam1, int _maxTeam2){		
		ThreadControl.QueueOnMainThread(() => {
			// A seq of 0 or less only removes the lock overlay.
			if (seq > 0) {
				// A showPopup of 1 shows the side choice popup.
				this.showPopup = _showPopup;
    		    this.count1 = _time1;
				this.count2 = _time2;
				WarClanScreen.camID = _camID;
				this.maxT1 = _maxTeam1;
				this.maxT2 = _maxTeam2;
				WarClanScreen.attdef = _choiceSize;
				this.covu.gameObject.SetActive(true);
				// The score appears in brackets only when it is positive. A zero score shows just
				// the label.
				if(_scoreTeam1 > 0) {
					this.scoreATT.text = LanguageManager.GetText("WarClanScreenLabel2")+"["+_scoreTeam1+"]";
				} else {
					this.scoreATT.text = LanguageManager.GetText("WarClanScreenLabel2");
				}
				if(_scoreTeam2 > 0) {
					this.scoreDEF.text = LanguageManager.GetText("WarClanScreenLabel2")+"["+_scoreTeam2+"]";
				} else {
					this.scoreDEF.text = LanguageManager.GetText("WarClanScreenLabel2");
				}
				// With showPopup 1 the popup opens with team counts, and with 0 it closes. Any
				// other value leaves the popup alone and skips the seq 2 steps as well.
				if(this.showPopup == 1) {
					this.popupChoice.gameObject.SetActive(true);
					this.labelTeam1.text = team1Co + "/" + this.maxT1;
					this.labelTeam2.text = team2Co + "/" + this.maxT2;
					// When seq is 2, the cheer label is hidden, the lane buttons open and the
					// server's kill count is added to the running total.
					if(seq == 2){
						this.covu.gameObject.SetActive(false);
		                this.ShowChoiceLane();
						this.killed += _killed;
						this.killedLabel.text = this.killed + "";
					}
				} else if(this.showPopup == 0) {
					this.popupChoice.gameObject.SetActive(false);
					if(seq == 2){
						this.covu.gameObject.SetActive(false);
		                this.ShowChoiceLane();
						this.killed += _killed;
						this.killedLabel.text = this.killed + "";
					}
				}
				if(this.count1 > 0){
					this.timeLabel1.text = GameData.FormatDuration(this.count1, false);
	       	 	} else {
					this.timeLabel1.text = string.Empty;					
				}
				// Each call cancels the running countdowns before it starts them again, as
				// ShowStartLane does.
				CancelInvoke("CountDownTime1");
				// The first tick fires immediately, so the time drops by one at once. For example,
				// with _time1 set to 1 the label first shows 1, then the tick at 0 seconds brings
				// it to 0, clears the label, hides the cheer label and stops the countdown.
				InvokeRepeating("CountDownTime1", 0.0f, 1.0f);
				if(this.count2 > 0){
					this.timeLabel2.text = GameData.FormatDuration(this.count2, false);
	       	 	} else {
					this.timeLabel2.text = string.Empty;					
				}
				CancelInvoke("CountDownTime2");
				InvokeRepeating("CountDownTime2", 0.0f, 1.0f);
			}
			LockScene.Instance.gameObject.SetActive(false);
		});
	}
	
	public void CountDownTime1(){
        // The value is decremented before the test. When it reaches 0, the label is cleared, the
        // cheer label is hidden and the repeat is cancelled.
        count1--;
        if (count1 <= 0) {
            count1 = 0;
            this.timeLabel1.text = string.Empty;
			this.covu.gameObject.SetActive(false);
            CancelInvoke("CountDownTime1");
        } else {
            this.timeLabel1.text = GameData.FormatDuration(count1, false);
        }
	}
	
	public void CountDownTime2(){
        // Works like CountDownTime1, but leaves the cheer label visible when the time runs out.
        count2--;
        if (count2 <= 0) {
            count2 = 0;
            this.timeLabel2.text = string.Empty;
            CancelInvoke("CountDownTime2");
        } else {
            this.timeLabel2.text = GameData.FormatDuration(count2, false);
        }
	}
	
	public void ShowChoiceLoria(int choice, int team1Co, int team2Co, int _killed){
		ThreadControl.QueueOnMainThread(() => {
			// A choice of 0 refreshes the popup only when ShowLoriaSeq last set showPopup to 1. A
			// choice of 1 closes it and shows the counts without their maximum, as "n/". Other
			// values only hide the lock.
			if(choice == 0) {
				if(this.showPopup == 1) {
					this.popupChoice.gameObject.SetActive(true);
					this.labelTeam1.text = team1Co + "/" + this.maxT1;
					this.labelTeam2.text = team2Co + "/" + this.maxT2;
					this.killed += _killed;
					this.killedLabel.text = this.killed + "";
				}
			} else if(choice == 1) {
				this.popupChoice.gameObject.SetActive(false);
				this.labelTeam1.text = team1Co + "/";
				this.labelTeam2.text = team2Co + "/";
				this.killed += _killed;
				this.killedLabel.text = this.killed + "";
			}
			LockScene.Instance.gameObject.SetActive(false);
		});
	}
	
	private void ChoiceActhan () {
		// Moves the buttons to the same right-hand positions that ShowChoiceLane uses for attdef
		// 2, then locks the screen until the server answers.
		WarClanScreen.attdef = 2;
		this.listButtonLanes[0].transform.localPosition = new Vector3(586, 216, 300);
		this.listButtonLanes[1].transform.localPosition = new Vector3(586, 32, 300);
		this.listButtonLanes[2].transform.localPosition = new Vector3(586, -145, 300);		
		LockScene.Instance.gameObject.SetActive(true);
		NetworkAPI.Instance.setChoiseLoria(camID, 2);
	}
	
	private void ChoiceLienMinh () {
		// Mirror of ChoiceActhan: sets side 1, moves the buttons to the left-hand positions and
		// locks the screen while the choice is sent.
		WarClanScreen.attdef = 1;
		this.listButtonLanes[0].transform.localPosition = new Vector3(-586, 216, 300);
		this.listButtonLanes[1].transform.localPosition = new Vector3(-586, 32, 300);
		this.listButtonLanes[2].transform.localPosition = new Vector3(-586, -145, 300);		
		LockScene.Instance.gameObject.SetActive(true);
	    NetworkAPI.Instance.setChoiseLoria(camID, 1);
	}
	
	public void ShowStage(int _attPosition, int _defPosition, string[] _listPlayerNameLane, int lane, int _camID) {
		// The lock is hidden before the camID check, so even an update for another war unlocks the
		// screen.
		LockScene.Instance.gameObject.SetActive(false);
		if (camID == _camID) {
			StartCoroutine(PlayStage (_attPosition, _defPosition, _listPlayerNameLane, lane));
		}
	}
	
	/// <summary>
	/// Compares the lane's previous names with the new ones, slot by slot. It removes fighters that
	/// are gone, moves, spawns or creates the rest, and sets the fronts attacking each other. Slot
	/// i is drawn at x = -715 + 130*i and y = 180 - 180*lane; for example, slot 3 in lane 1 sits at
	/// (-325, 0).
	/// </summary>
	IEnumerator PlayStage (int _attPosition, int _defPosition, string[] _listPlayerNameLane, int lane) {
		string[] curClan = null;
		if(lane == 0) {
			curClan = clanLane1;
		} else if(lane == 1) {
			curClan = clanLane2;
		} else if(lane == 2) {
			curClan = clanLane3;
		}
		for (int i = 0; i < _listPlayerNameLane.Length; i++) {
			// Attackers move toward higher slots. An attacker that was at slot i and is now at
			// neither i nor i+1 has left the lane. The guard i < 11 keeps i+1 inside the twelve
			// slots.
			if (i < 11 && listAtt.ContainsKey(curClan[i]) && !curClan[i].Equals(_listPlayerNameLane[i]) && !curClan[i].Equals(_listPlayerNameLane[i + 1])) {
				// Slot 10 is the defender gate. An attacker leaving slot 9 has died if slot 10
				// held a defender who is now at 9 or 10. Otherwise it walked into the gate and is
				// removed through ShowGoGateDEF.
				if (i == 9) {
					if (listAtt.ContainsKey(curClan[9])) {
						if (!curClan[10].Equals(string.Empty) && listDef.ContainsKey(curClan[10]) && ((listDef.ContainsKey(curClan[10]) && curClan[10].Equals(_listPlayerNameLane[9])) || curClan[10].Equals(_listPlayerNameLane[10]))) {
							StartCoroutine(ShowPlayerDead(listAtt[curClan[i]], "ATTdeath"));
							// The kill counts for the player if they were the fighter one slot
							// ahead in the previous layout, meaning the front that met this
							// attacker.
							if (curClan[i + 1].Equals(GameData.playerInfo.name)) {
								this.killed++;
								this.killedLabel.text = this.killed + "";
							}
							listAtt.Remove(curClan[i]);
						} else {
							StartCoroutine(ShowGoGateDEF(listAtt[curClan[9]], lane));
							listAtt.Remove(curClan[9]);
						}
					} else {
						StartCoroutine(ShowPlayerDead(listAtt[curClan[i]], "ATTdeath"));
						if (curClan[i + 1].Equals(GameData.playerInfo.name)) {
							this.killed++;
							this.killedLabel.text = this.killed + "";
						}
						listAtt.Remove(curClan[i]);
					}
				} else {
					StartCoroutine(ShowPlayerDead(listAtt[curClan[i]], "ATTdeath"));
					if (curClan[i + 1].Equals(GameData.playerInfo.name)) {
						this.killed++;
						this.killedLabel.text = this.killed + "";
					}
					listAtt.Remove(curClan[i]);
				}
			} else if (i > 0 && listDef.ContainsKey(curClan[i]) && !curClan[i].Equals(_listPlayerNameLane[i]) && !curClan[i].Equals(_listPlayerNameLane[i - 1])) {
				// Slot 1 is the attacker gate. A defender leaving slot 2 died if an attacker was
				// at slot 1 and is now at 1 or 2. Otherwise it entered the gate through
				// ShowGoGateATT.
				if (i == 2) {
					if (listDef.ContainsKey(curClan[2])) {
						if (!curClan[1].Equals(string.Empty) && listAtt.ContainsKey(curClan[1]) && ((listAtt.ContainsKey(curClan[1]) && curClan[1].Equals(_listPlayerNameLane[2])) || curClan[1].Equals(_listPlayerNameLane[1]))) {
							StartCoroutine(ShowPlayerDead(listDef[curClan[i]], "DEFdeath"));
							if (curClan[i - 1].Equals(GameData.playerInfo.name)) {
								this.killed++;
								this.killedLabel.text = this.killed + "";
							}
							listDef.Remove(curClan[i]);
						} else {
							StartCoroutine(ShowGoGateATT(listDef[curClan[2]], lane));
							listDef.Remove(curClan[2]);
						}
					} else {
						StartCoroutine(ShowPlayerDead(listDef[curClan[i]], "DEFdeath"));
						if (curClan[i - 1].Equals(GameData.playerInfo.name)) {
							this.killed++;
							this.killedLabel.text = this.killed + "";
						}
						listDef.Remove(curClan[i]);
					}
				} else {
					StartCoroutine(ShowPlayerDead(listDef[curClan[i]], "DEFdeath"));
					if (curClan[i - 1].Equals(GameData.playerInfo.name)) {
						this.killed++;
						this.killedLabel.text = this.killed + "";
					}
					listDef.Remove(curClan[i]);
				}
			}
			// Fighters that are already known walk to their new slot over half a second and replay
			// their run animation from frame 0.
			if (listAtt.ContainsKey(_listPlayerNameLane[i])) {
				// An attacker that lands in gate slot 1 from a different slot plays the gate spawn
				// effect and appears at x -585 instead of walking there.
				if(i == 1) {
					if(!curClan[i].Equals(_listPlayerNameLane[i])) {
						StartCoroutine(ShowSpawnPlayerATT(listAtt[_listPlayerNameLane[i]], lane));
					} else {
						iTween.MoveTo(listAtt[_listPlayerNameLane[i]].gameObject, iTween.Hash("position", new Vector3((-715 + 130 * i), (180 - 180 * lane), 750), "time", .5f, "easeType", iTween.EaseType.linear));
						listAtt[_listPlayerNameLane[i]].Play("ATTrun");
						listAtt[_listPlayerNameLane[i]].PlayFromFrame(0);
					}
				} else {
					iTween.MoveTo(listAtt[_listPlayerNameLane[i]].gameObject, iTween.Hash("position", new Vector3((-715 + 130 * i), (180 - 180 * lane), 750), "time", .5f, "easeType", iTween.EaseType.linear));
					listAtt[_listPlayerNameLane[i]].Play("ATTrun");
					listAtt[_listPlayerNameLane[i]].PlayFromFrame(0);
				}
			} else if (listDef.ContainsKey(_listPlayerNameLane[i])) {
				// Same rule for defenders at gate slot 10, which is drawn at x 585.
				if(i == 10) {
					if(!curClan[i].Equals(_listPlayerNameLane[i])) {
						StartCoroutine(ShowSpawnPlayerDEF(listDef[_listPlayerNameLane[i]], lane));
					} else {
						iTween.MoveTo(listDef[_listPlayerNameLane[i]].gameObject, iTween.Hash("position", new Vector3((-715 + 130 * i), (180 - 180 * lane), 750), "time", .5f, "easeType", iTween.EaseType.linear));
						listDef[_listPlayerNameLane[i]].Play("DEFrun");
						listDef[_listPlayerNameLane[i]].PlayFromFrame(0);
					}
				} else {
					iTween.MoveTo(listDef[_listPlayerNameLane[i]].gameObject, iTween.Hash("position", new Vector3((-715 + 130 * i), (180 - 180 * lane), 750), "time", .5f, "easeType", iTween.EaseType.linear));
					listDef[_listPlayerNameLane[i]].Play("DEFrun");
					listDef[_listPlayerNameLane[i]].PlayFromFrame(0);
				}
			} else if (!_listPlayerNameLane[i].Equals (string.Empty)) {
				tk2dSpriteAnimator fighter = null;
				// A new name becomes an attacker when its slot is at or before the attack front,
				// and a defender when its slot is at or after the defence front. A name between
				// the two fronts gets no fighter. The new fighter starts at z 850, and the walk
				// tweens move it to z 750.
				if (i <= _attPosition) { //ATT
					fighter = Instantiate(attPrefab, new Vector3((-715 + 130 * i), (180 - 180 * lane), 850), Quaternion.identity) as tk2dSpriteAnimator;
					listAtt.Add (_listPlayerNameLane[i], fighter);
					fighter.transform.parent = this.transform;
					fighter.name = _listPlayerNameLane[i];
					fighter.transform.FindChild("name").GetComponent<tk2dTextMesh>().text = _listPlayerNameLane[i];
					// The player's own fighter has its name shown in green.
					if(_listPlayerNameLane[i].Equals(GameData.playerInfo.name.ToString())) {
						fighter.transform.FindChild("name").GetComponent<tk2dTextMesh>().color = Color.green;
					}
				} else if (i >= _defPosition) { //DEF
					fighter = Instantiate(defPrefab, new Vector3((-715 + 130 * i), (180 - 180 * lane), 850), Quaternion.identity) as tk2dSpriteAnimator;
					listDef.Add (_listPlayerNameLane[i], fighter);
					fighter.transform.parent = this.transform;
					fighter.name = _listPlayerNameLane[i];
					fighter.transform.FindChild("name").GetComponent<tk2dTextMesh>().text = _listPlayerNameLane[i];
					if(_listPlayerNameLane[i].Equals(GameData.playerInfo.name.ToString())) {
						fighter.transform.FindChild("name").GetComponent<tk2dTextMesh>().color = Color.green;
					}
				}
			}
		}		
		// If only one side has a front, nothing more happens. If the fronts touch, for example
		// attacker 5 and defender 6, both front fighters play their attack animation.
		if ((_attPosition != -1 && _defPosition == 12) || (_attPosition == -1 && _defPosition != 12)) { //suu chay vao cua
		} else if (_attPosition != -1 && _defPosition != 12 && (_attPosition + 1) == _defPosition) { //danh nhau
			if(!_listPlayerNameLane[_attPosition].Equals(string.Empty)){
				listAtt[_listPlayerNameLane[_attPosition]].Play("ATTattack");
			}
			if(!_listPlayerNameLane[_defPosition].Equals(string.Empty)){
				listDef[_listPlayerNameLane[_defPosition]].Play("DEFattack");
			}
		}
		// The incoming array is stored as it is. The next update for this lane compares against
		// this array.
		if(lane == 0) {
			clanLane1 = _listPlayerNameLane;
		} else if(lane == 1) {
			clanLane2 = _listPlayerNameLane;
		} else if(lane == 2) {
			clanLane3 = _listPlayerNameLane;
		}
		yield return new WaitForSeconds(2);
	}
	
	IEnumerator ShowPlayerDead(tk2dSpriteAnimator animator, string dead) {
		// The fighter disappears a quarter second after it leaves the lane.
		yield return new WaitForSeconds(0.25f);
		Destroy(animator.gameObject);
	}
	
	IEnumerator ShowSpawnPlayerATT(tk2dSpriteAnimator player, int lane) {
		// The gate effect stays on for 1.3 seconds. The fighter jumps to the attacker gate at x
		// -585 halfway through.
		spawnATT[lane].gameObject.SetActive(true);	
		spawnATT[lane].PlayFromFrame(0);			
		yield return new WaitForSeconds(0.5f);
		player.transform.position = new Vector3(-585, (180 - 180 * lane), 850);		
		yield return new WaitForSeconds(0.8f);
		spawnATT[lane].gameObject.SetActive(false);
	}
	
	IEnumerator ShowSpawnPlayerDEF(tk2dSpriteAnimator player, int lane) {
		spawnDEF[lane].gameObject.SetActive(true);
		spawnDEF[lane].PlayFromFrame(0);
		yield return new WaitForSeconds(0.5f);		
		player.transform.position = new Vector3(585, (180 - 180 * lane), 850);		
		yield return new WaitForSeconds(0.8f);
		spawnDEF[lane].gameObject.SetActive(false);
	}
	
	IEnumerator ShowGoGateDEF(tk2dSpriteAnimator player, int lane) {
		// The attacker walks to the defender gate at x 585 over 0.5 seconds and is destroyed at
		// 0.7 seconds, when the gate effect also turns off.
		iTween.MoveTo(player.gameObject, iTween.Hash("position", new Vector3(585, (180 - 180 * lane), 750), "time", .5f, "easeType", iTween.EaseType.linear));
		spawnDEF[lane].gameObject.SetActive(true);	
		spawnDEF[lane].PlayFromFrame(0);			
		yield return new WaitForSeconds(0.7f);
		Destroy(player.gameObject);
		spawnDEF[lane].gameObject.SetActive(false);	
	}
	
	IEnumerator ShowGoGateATT(tk2dSpriteAnimator player, int lane) {
		// Mirror of ShowGoGateDEF: a defender walks into the attacker gate at x -585 and is
		// destroyed there.
		iTween.MoveTo(player.gameObject, iTween.Hash("position", new Vector3(-585, (180 - 180 * lane), 750), "time", .5f, "easeType", iTween.EaseType.linear));
		spawnATT[lane].gameObject.SetActive(true);	
		spawnATT[lane].PlayFromFrame(0);			
		yield return new WaitForSeconds(0.7f);
		Destroy(player.gameObject);
		spawnATT[lane].gameObject.SetActive(false);
	}
	
	public void ShowDie(int _countDown) {
		StartCoroutine(SetShowDie(_countDown));
	}
	
	IEnumerator SetShowDie(int _countDown) {
		// After a one-second pause, the lane buttons are hidden and the respawn countdown starts,
		// with its first tick one second later. When it ends, Countdown opens the lane choice
		// again.
		yield return new WaitForSeconds(1f);
		this.listButtonLanes[0].SetActive(false);
		this.listButtonLanes[1].SetActive(false);
		this.listButtonLanes[2].SetActive(false);
		this.countDown = _countDown;
		this.timeLanes.text = GameData.FormatDuration(this.countDown, false);
       	this.timeLanes.gameObject.SetActive(true);
        CancelInvoke("Countdown");
        InvokeRepeating("Countdown", 1.0f, 1.0f);
	}
	
	//SHOW START LANE
	public void ShowStartLane(int _camID, int _time2) {
		ThreadControl.QueueOnMainThread(() => {
			// Only the current war's start is shown. The two children of the banner slide to local
			// x 0, and the banner is destroyed after two seconds.
			if (WarClanScreen.camID == _camID) {
	        	this.startShowOject.gameObject.SetActive(true);
	        	this.count2 = _time2;
				iTween.MoveTo(this.startShowOject.transform.GetChild(0).gameObject, iTween.Hash("x", 0, "time", .85f, "islocal", true, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(this.startShowOject.transform.GetChild(1).gameObject, iTween.Hash("x", 0, "time", .85f, "islocal", true, "easeType", iTween.EaseType.linear));
				this.ShowChoiceLane();
				this.timeLanes.gameObject.SetActive(false);
				// The start sound plays only when sound is switched on, that is when soundOn is 1.
				if(GameData.soundOn == 1) this.audio.PlayOneShot(LoadAssetFromAssetBundle.Instance.bundleSound.Load("166") as AudioClip);
				Destroy(this.startShowOject.gameObject, 2f);
				if(this.count2 > 0){
					this.timeLabel2.text = GameData.FormatDuration(this.count2, false);
	       	 	} else {
					this.timeLabel2.text = string.Empty;					
				}
				CancelInvoke("CountDownTime2");
				// Restarts the second countdown from the new _time2, the same way ShowLoriaSeq
				// does.
				InvokeRepeating("CountDownTime2", 0.0f, 1.0f);
			}
		});
	}
	
	public void ShowChoiceLane() {
		ThreadControl.QueueOnMainThread(() => {
			// Hides any running lane countdown label, shows all three lane buttons and places them
			// on the player's side according to attdef.
			this.timeLanes.gameObject.SetActive(false);
			LockScene.Instance.gameObject.SetActive(false);
			this.listButtonLanes[0].SetActive(true);
			this.listButtonLanes[1].SetActive(true);
			this.listButtonLanes[2].SetActive(true);
			if(WarClanScreen.attdef == 1) {
				this.listButtonLanes[0].transform.localPosition = new Vector3(-586, 216, 300);
				this.listButtonLanes[1].transform.localPosition = new Vector3(-586, 32, 300);
				this.listButtonLanes[2].transform.localPosition = new Vector3(-586, -145, 300);
			} else {
				this.listButtonLanes[0].transform.localPosition = new Vector3(586, 216, 300);
				this.listButtonLanes[1].transform.localPosition = new Vector3(586, 32, 300);
				this.listButtonLanes[2].transform.localPosition = new Vector3(586, -145, 300);
			}
		});
	}
	
	//HIDDEN CHOICE LANE
	public void HiddenChoiceLane(int time) {
		// Hides the lane buttons and counts down `time` seconds. When the count runs out,
		// Countdown brings the buttons back.
		ThreadControl.QueueOnMainThread(() => {
			LockScene.Instance.gameObject.SetActive(false);
			this.countDown = time;
			this.timeLanes.gameObject.SetActive(true);
			CancelInvoke("Countdown");
       		InvokeRepeating("Countdown", 1.0f, 1.0f);
			this.listButtonLanes[0].SetActive(false);
			this.listButtonLanes[1].SetActive(false);
			this.listButtonLanes[2].SetActive(false);
		});
	}
	
	public void HiddenChoiceLane() {
		ThreadControl.QueueOnMainThread(() => {
			// This overload only hides the buttons and starts no countdown.
			LockScene.Instance.gameObject.SetActive(false);
			this.listButtonLanes[0].SetActive(false);
			this.listButtonLanes[1].SetActive(false);
			this.listButtonLanes[2].SetActive(false);
		});
	}
	
	public void CheckAFK(int _camID) {
		ThreadControl.QueueOnMainThread(() => {
			if(WarClanScreen.camID == _camID) {
				// The notice receives this object and the name of Back, so dismissing it can
				// return the player to the screen they came from.
				ThongBao.Instance.ShowInfo(LanguageManager.GetText("WarClanScreenLabel20"),this.gameObject,"Back");
				LockScene.Instance.gameObject.SetActive(false);
			}
		});
	}
	
	//SHOW MULTI KILL
	public void ShowMultiKill(string name, int count) {
		// The ^C codes set tk2d inline colors: the name in green, the rest in white.
		this.listLogs.Add("^C7fff00ff"+name+"^Cffffffff"+LanguageManager.GetText("WarClanScreenLabel15")+""+count+LanguageManager.GetText("WarClanScreenLabel16"));
		while(this.listLogs.Count > 3) this.listLogs.RemoveAt(0);
		this.logWar.text = string.Empty;
		// Only the last three entries are kept. The text is rebuilt with the newest entry on top;
		// for example, entries A, B, C produce "C\nB\nA\n".
		foreach(string s in this.listLogs) this.logWar.text = s+"\n"+this.logWar.text;
	}
	
	//SHOW SLAIN
	public void ShowSlain(string nameBeKill, string nameKill) {
		// The killer's name appears in green and the victim's name in red.
		this.listLogs.Add("^C7fff00ff"+nameKill+"^Cffffffff"+LanguageManager.GetText("WarClanScreenLabel17")+"^Cff0000ff"+nameBeKill+"^Cffffffff.");
		while(this.listLogs.Count > 3) this.listLogs.RemoveAt(0);
		this.logWar.text = string.Empty;
		foreach(string s in this.listLogs) this.logWar.text = s+"\n"+this.logWar.text;
	}

	public void ShowScore(int score1, int score2) {
		// Unlike ShowLoriaSeq, both scores are always shown in brackets, even when they are zero.
		this.scoreATT.text = LanguageManager.GetText("WarClanScreenLabel2")+"["+score1+"]";
		this.scoreDEF.text = LanguageManager.GetText("WarClanScreenLabel2")+"["+score2+"]";
	}
	
	private void Countdown(){
		// The counter is decremented before the test. Starting from 3, the ticks show 2 and 1, and
		// at 0 the repeat is cancelled and the lane buttons return.
		if((--this.countDown) <= 0){
			CancelInvoke("Countdown");
			ShowChoiceLane();
			this.timeLanes.text = string.Empty;
		}
		this.timeLanes.text = GameData.FormatDuration(this.countDown, false);
	}
	
	public void Top() {
		// Lanes are numbered 1 to 3 here, while PlayStage numbers them 0 to 2. The screen stays
		// locked until the server replies.
		NetworkAPI.Instance.joinWarLane(1);
		LockScene.Instance.gameObject.SetActive(true);
	}
	
	public void Mid() {
		NetworkAPI.Instance.joinWarLane(2);
		LockScene.Instance.gameObject.SetActive(true);
	}
	
	public void Bot() {
		NetworkAPI.Instance.joinWarLane(3);
		LockScene.Instance.gameObject.SetActive(true);
	}
	
	public void Back() {
		ThongBao.Instance.gameObject.SetActive(false);
		// A screenPrevType of 0 matches neither branch, so no scene is loaded.
		if(WarClanScreen.screenPrevType == 2) {
			LockScene.Instance.LoadLevel("WorldScreen");
		} else if(WarClanScreen.screenPrevType == 1) {
			LockScene.Instance.LoadLevel("PvpScreen");
		}
	}
	
	void OnDestroy() {
		if (WarClanScreen.instance == this) WarClanScreen.instance = null;
	}
	
	void SendLoriaEncourage(){
		// Sends the cheer request for the current war.
		NetworkAPI.Instance.sendLoriaEncourage(camID);
	}
	
	public void SetCovu(int covuCount, int covuMax) {
		ThreadControl.QueueOnMainThread(() => {
			// Shows the cheer count against its limit, for example "label 2/5".
			this.covu.text = LanguageManager.GetText("WarClanScreenLabel0")+" "+covuCount + "/" + covuMax;
		});
	}

	//XET HANG SHOW LIST RANK
	private void ShowListRank() {
		// The panel opens straight away, and the screen stays locked until ShowRankItem fills it.
		this.listRank.SetActive(true);
		NetworkAPI.Instance.getListSquadScreen(camID);
		LockScene.Instance.gameObject.SetActive(true);
	}
	
	public void ShowRankItem(NetworkAPI.ListRankItem[] listRankItem) {
		ThreadControl.QueueOnMainThread(() => {
			this.listName.text = string.Empty;
			this.listLevel.text = string.Empty;
			this.listChienCong.text = string.Empty;
			// The three labels are parallel columns with one line per entry. A null entry adds
			// blank lines so the rows stay aligned, and an ellipsis row is inserted before the
			// eleventh entry.
			for (int i = 0; i < listRankItem.Length; i++) {
				if (listRankItem[i] != null) {
					if (i == 10) {
						this.listName.text += "^C000000ff...\n";
						this.listLevel.text += "...\n";
						this.listChienCong.text += "...\n";
					}
					// Clans with canAttack 1 are shown in red, and all others in blue.
					if (listRankItem[i].canAttack == 1) {
						this.listName.text += "^Cc70000ff" + listRankItem[i].clanName + "\n";
					} else {
						this.listName.text += "^C43bcecff" + listRankItem[i].clanName + "\n";
					}
					this.listLevel.text += listRankItem[i].clanLevel + "\n";
					this.listChienCong.text += listRankItem[i].mProficiency + "\n";
				} else {
					this.listName.text += "\n";
					this.listLevel.text += "\n";
					this.listChienCong.text += "\n";
				}
			}
			LockScene.Instance.gameObject.SetActive(false);
		});
	}
	
	private void CloseListRank() {
		this.listRank.SetActive(false);
	}
	
	private void goToDeck() {
		LockScene.Instance.LoadLevel("EditDeckScreen");
	}
	
	//SHOW MATCH
	public void ShowMatch(string s){
		ThreadControl.QueueOnMainThread(() => {
			StartCoroutine(SetShowMatch(s));
		});
	}
	
	IEnumerator SetShowMatch(string s){
		yield return new WaitForSeconds(1.0f);
		// The text must have the form "report#id". The part before '#' is shown, and the part
		// after it is kept for PlayMatch; without a '#', split[1] does not exist.
		string[] split = s.Split(new char[] { '#' });
		this.chienBaoLabel.gameObject.SetActive(true);
		this.chienBaoLabel.text = split[0];
		this.matchID = split[1];
	}
	
	private void PlayMatch() {
		// No replay is requested until ShowMatch has stored an id.
		if(!this.matchID.Equals(string.Empty)) {
			NetworkAPI.Instance.requestReplay(2, this.matchID);
		}
	}
	
	public void ShowNextScreenReplay(int result) {
		// watchedMatch is reset right away, on the calling thread, before the screen update is
		// queued.
		GameData.watchedMatch = 0;
		ThreadControl.QueueOnMainThread(() => {
			LockScene.Instance.gameObject.SetActive(false);
			// A result of 0 or missing replay data shows a notice. A result of 1 opens the replay
			// scene, and any other value does nothing beyond unlocking.
			if(result == 0 || GameData.replayData == null) {
				ThongBao.Instance.ShowInfo(LanguageManager.GetText("WarClanScreenLabel26"));
			} else if(result == 1) {
				LockScene.Instance.LoadLevel("WarScreen");
			}
		});
	}
	
	//SHOW END GROUP
	public void ShowEnd(int sizeWin, int expLoria, int congHienLoria, int silverLoria) {
		ThreadControl.QueueOnMainThread(() => {
			// A sizeWin of 0 picks one label. A value equal to the player's side picks the second
			// label, and any other value picks the third label in grey.
			if (sizeWin == 0) {
				this.endLabel.text = LanguageManager.GetText("WarClanScreenLabel30");
			} else if (sizeWin == WarClanScreen.attdef) {
				this.endLabel.text = LanguageManager.GetText("WarClanScreenLabel28");
			} else {
				this.endLabel.text = LanguageManager.GetText("WarClanScreenLabel29");
				this.endLabel.color = new Color(.5f, .5f, .5f, 1);
			}
			// After a PvP entry, the info text depends on the side. After any other entry, both
			// sides get the same text and only the sprite differs.
			if(WarClanScreen.screenPrevType == 1) {
				if(WarClanScreen.attdef == 1) {
					this.endInfoLabel.text = LanguageManager.GetText("WarClanScreenLabel27") + LanguageManager.GetText("WarClanScreenLabel7");
					this.endSprite.SetSprite("lien-minh-thang");
				} else {
					this.endInfoLabel.text = LanguageManager.GetText("WarClanScreenLabel27") + LanguageManager.GetText("WarClanScreenLabel6");
					this.endSprite.SetSprite("ac-than-thang");
				}
			} else {
				if(WarClanScreen.attdef == 1) {
					this.endInfoLabel.text = LanguageManager.GetText("WarClanScreenLabel27") + LanguageManager.GetText("WarClanScreenLabel32");
					this.endSprite.SetSprite("lien-minh-thang");
				} else {
					this.endInfoLabel.text = LanguageManager.GetText("WarClanScreenLabel27") + LanguageManager.GetText("WarClanScreenLabel32");
					this.endSprite.SetSprite("ac-than-thang");
				}
			}
			this.endGroup.SetActive(true);
			this.expLoriaLabel.text = expLoria + "";
			this.congHienLoriaLabel.text = congHienLoria + "";
			this.silverLoriaLabel.text = silverLoria + "";
		});
	}
	
	//ON SHOW CHAT
	private void ShowChat(){
		this.chat.gameObject.SetActive(true);
	}	
	
	private void HideChat(){
		this.chat.gameObject.SetActive(false);
	}
	
	public void ShowChat(int _camID, int _size, string _chat) {
		ThreadControl.QueueOnMainThread(() => {
			if (WarClanScreen.camID == _camID) {
				// A message is appended only if it belongs to this war and to the player's side.
				// The scroll area is remeasured and moved to the end either way.
				if (WarClanScreen.attdef == _size) {
					this.infoChat.text += _chat + "\n";
				}
			}
			this.scroll.ContentLength = this.scroll.MeasureContentLength();
			this.scroll.Value = 1.0f;
		});
	}
	
	private void Chat() {
		// The line is sent as "name: text" tagged with the war and the side, and the input is
		// cleared. Nothing is added to the chat log locally here.
		NetworkAPI.Instance.requestChat(GameData.playerInfo.name + ": " + this.inputChat.Text, camID, WarClanScreen.attdef);
		this.inputChat.Text = string.Empty;
	}
	
	/// <summary>The fighters of the top lane: attacker front, defender front and the names by slot, for the war camID.</summary>
	public void ShowPosition(int _attPosition, int _defPosition, string[] _listPlayerNameLane, int _camID) {
		// The stored fronts are only recorded here; lane 0 is drawn from the arguments passed
		// along.
		this.attPosition1 = _attPosition;
		this.defPosition1 = _defPosition;
		ShowStage(_attPosition, _defPosition, _listPlayerNameLane, 0, _camID);
	}
	
	public void ShowPositionTower(int _attPosition, int _defPosition, string[] _listPlayerNameLane, int _camID) {
		// Same as ShowPosition, but for lane 1.
		this.attPosition2 = _attPosition;
		this.defPosition2 = _defPosition;
		ShowStage(_attPosition, _defPosition, _listPlayerNameLane, 1, _camID);
	}
	
	public void ShowPositionCity(int _attPosition, int _defPosition, string[] _listPlayerNameLane, int _camID) {
		// Same as ShowPosition, but for lane 2.
		this.attPosition3 = _attPosition;
		this.defPosition3 = _defPosition;
		ShowStage(_attPosition, _defPosition, _listPlayerNameLane, 2, _camID);
	}
	
	/// <summary>The seconds before the player may move into a lane again; lane choice opens when they run out.</summary>
	public void ShowPositionMove(int moveTime) {
		// The label shows the full time at once, and the first tick comes one second later.
		this.countDown = moveTime;
		this.timeLanes.text = GameData.FormatDuration(this.countDown, false);
		this.timeLanes.gameObject.SetActive(true);
		CancelInvoke("Countdown");
		InvokeRepeating("Countdown", 1.0f, 1.0f);
	}
	
	/// <summary>The hour and minute the war starts at.</summary>
	public void ShowStartTour(string startHours, int startMinute) {
		LockScene.Instance.gameObject.SetActive(false);
		// The minute is padded to two digits, so 9 becomes "09".
		ThongBao.Instance.ShowInfo(LanguageManager.GetText("WarClanScreenLabel35") + " " + startHours + ":" + startMinute.ToString("00"));
	}
}
