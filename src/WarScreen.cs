/*
 * Runs the match screen for one card battle. It lays out both sides' names, health, avatars and
 * god-deck icons, then plays turn data as animated draws, casts and battle steps that share the
 * hand and table lists and the health counters. In live matches the server callbacks DrawCard,
 * Cast, Battle, ShowAuto and Finish fill GameController's static turn slots and queue coroutines
 * on the main thread through ThreadControl. REPLAY, BOSS and TRAILER matches instead replay
 * GameController.match.listTurns in PlayMatch. Each replayed turn goes through SetDrawCard, then
 * SetCast, then SetBattle. Endings stop all coroutines, reset the time scale and fill the result
 * panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameLogic;

public partial class WarScreen : MonoBehaviour, HoiThoaiInterface
{
	public List<CardGame> listCardDiePlayer = new List<CardGame> ();

	public List<CardGame> listCardDieEnemy = new List<CardGame> ();

	/// <summary>
	/// Positions in this list are the indexes Attack sends through PlayerAgent.SendAttack and the
	/// indexes SetCast reads back, so its order must match the hand order the turn data refers to.
	/// </summary>
	public List<CardGame> listCardOnHandPlayer;

	public List<CardGame> listCardOnHandEnemy;

	/// <summary>
	/// BattleData.index and targetIndex in SetBattle index straight into this list for the local
	/// side, so its order must follow the server's table order.
	/// </summary>
	public List<CardGame> listCardOnTablePlayer;

	/// <summary>
	/// Same role as listCardOnTablePlayer for the opposing side; SetBattle picks it when a battle's
	/// userId or targetUserId differs from playerUserId.
	/// </summary>
	public List<CardGame> listCardOnTableEnemy;

	public AvatarGame avatarPlayer;

	public AvatarGame avatarEnemy;

	public Animation animationGod1;

	public Animation animationGod2;

	public Animation animationGod3;

	public Transform tableListCard;
	
	/// <summary>
	/// Backing field for Instance. Awake sets it, and OnDestroy clears it only while it still
	/// points at the screen being destroyed.
	/// </summary>
	private static WarScreen _instance;

    /// <summary>
    /// Holds 0 until Awake copies the logged-in user's id. REPLAY, BOSS and TRAILER setups in Start
    /// may overwrite it with a match player's id. Every side decision (turn.userId, battle.userId,
    /// battle.targetUserId, winnerId) compares against it.
    /// </summary>
    private int playerUserId;

	/// <summary>
	/// Health currently shown for the local side. SetGraphicMatch sets it from the match data,
	/// ShowDamPlayer lowers it and clamps it at 0, and ShowUpHealthPlayer raises it.
	/// </summary>
	public int healthPlayer;
	
	/// <summary>
	/// Set once in SetGraphicMatch. It is the denominator for the bar's clip width and the right
	/// half of the "x/y" label.
	/// </summary>
	public int healthPlayerMax;

	public int healthEnemy;

	public int healthEnemyMax;

	/// <summary>
	/// Its ClipRect.width is set to health / healthPlayerMax, so 1 is a full bar and 0.5 is half.
	/// Example: 25 of 50 gives 0.5.
	/// </summary>
	public tk2dClippedSprite healthPlayerSprite;

	public tk2dClippedSprite healthEnemySprite;

	public tk2dTextMesh namePlayerLabel;

	public tk2dTextMesh nameEnemyLabel;

	public tk2dTextMesh levelPlayerLabel;

	public tk2dTextMesh levelEnemyLabel;

	public tk2dTextMesh healthPlayerLabel;

	public tk2dTextMesh healthEnemyLabel;

	public GameObject cardPrefab;

	public GodGame godPrefab;

	public GameObject damEffectPrefab;

	/// <summary>
	/// True while the local player's moves are committed or being sent; SetDrawCard sets it false
	/// when the player has cards to choose.
	/// </summary>
	public bool attacking;

	public const int TOUCH_CARD_1 = 1;

	public const int TOUCH_FIGHT_1 = 2;

	/// <summary>
	/// True when the local user is player1 in a live match. DrawCard, Battle and Cast compare
	/// GameController.turnCount parity against it to tell whose half of the turn a callback belongs
	/// to.
	/// </summary>
	public bool before = true;

	/// <summary>
	/// Screen points the tutorial hand highlights in order. SetDrawCard fills it and touchTime
	/// indexes it.
	/// </summary>
	public List<Vector2> listTouch = new List<Vector2> ();

	/// <summary>
	/// Codes compared with type, which Start copies from GameController.match.type. MULTI, VSBOT,
	/// VSRUA, VSDUNGEON and TEST are played live through server callbacks. REPLAY, BOSS and TRAILER
	/// are played back from match.listTurns by PlayMatch.
	/// </summary>
	public static int REPLAY = -1;

	public static int VSBOT = 0;

	public static int VSRUA = 7;

	public static int VSDUNGEON = 9;

	public static int MULTI = 1;

	public static int TEST = 1000;

	public static int BOSS = 4;
	
	public static int TRAILER = 5;

	public int type;

	public SkillGame hitPrefab;

	/// <summary>
	/// Hit-effect object on the local side. PlayerBeHit creates it on first use, parents it to this
	/// screen, and later only reactivates it.
	/// </summary>
	private SkillGame skillGame1;

	/// <summary>
	/// Hit-effect object on the opposing side, created and reused by EnemyBeHit the same way.
	/// </summary>
	private SkillGame skillGame2;

	public static WarScreen Instance {
		get {
			return _instance;
		}
	}

	/// <summary>
	/// Keeps a single live WarScreen. Any earlier instance's object is destroyed, and this one
	/// becomes Instance before any other script's Start runs.
	/// </summary>
	void Awake ()
	{
        if (_instance != null)
		{
			// Destroy takes effect at the end of the frame. By the time the old screen's OnDestroy
			// runs, _instance already points here, so OnDestroy leaves it alone.
			Destroy(_instance.gameObject);
		}
		_instance = this;
	    // With no logged-in user, playerUserId stays 0 and no turn or battle matches the local
	    // side unless Start reassigns it.
	    if (GameController.currentUser != null)
	    {
	        // playerUserId holds the logged-in user id. It is the key used to tell this user's turns
	        // from the opponent's.
	        this.playerUserId = GameController.currentUser.userId;
	    }
	}

	/// <summary>
	/// Six hand slot positions set in Start. The local row is at negative y; the enemy row mirrors
	/// it at positive y with the z order reversed.
	/// </summary>
	public Vector3[] listPositionHand1Player;

	public Vector3[] listPositionHand1Enemy;

	/// <summary>
	/// One GameObject per god slot, indexed by the value passed to SetGodActivePlayer and
	/// SetGodDeactivePlayer.
	/// </summary>
	public GameObject[] listGodCardActivePlayer;

	public GameObject[] listGodCardActiveEnemy;

	/// <summary>
	/// One GodGame icon per god in the local side's deck, built in SetGraphicMatch.
	/// SetGodDeactivePlayer greys an icon by the same index.
	/// </summary>
	private List<GodGame> listGodDeckPlayer;

	private List<GodGame> listGodDeckEnemy;

	public SpriteRenderer god;
	public tk2dSprite nameGod;
    public tk2dTextMesh nameGodLabel;

	public GameObject godAnimation;

	public tk2dTextMesh turnLabel;

	/// <summary>
	/// Index into listTouch of the point the tutorial lock is showing. SetDrawCard resets it to 0
	/// and TouchNext advances it.
	/// </summary>
	private int touchTime;
	
	public DialogController hoithoaiPrefab;
	
	public LockTutorialScript lockTutorialPrefab;
	
	public LockTutorialScript lockTutorial;
	
	public Tutorial_Card tutorialCardPrefab;

	private bool trainer2;

	public tk2dTextMesh buttonAttLabel;
	public tk2dTextMesh buttonAutoLabel;
	public tk2dUIItem buttonAtt;
	public tk2dSprite buttonAttDisable;
	public tk2dUIItem buttonAuto;
	public tk2dSprite buttonAutoDisable;
	public bool auto;

	/// <summary>
	/// SetDrawCard sets it true once the local draw has finished; PlayOneCircle sets it false at
	/// the start of a buffered circle.
	/// </summary>
	private bool playerTurn;

	/// <summary>
	/// Makes the campaign-3 tutorial touch point go to the front of listTouch only once for this
	/// screen; on later turns it is appended.
	/// </summary>
	private bool tutorialTouchAdded;
	
	public tk2dTextMesh labelEndingExp;

	public tk2dTextMesh labelEndingSilver;

	public tk2dTextMesh labelEndingSoul;

	public GameObject groupEnding;

	public GameObject groupEndingWin;

	public GameObject groupEndingDefeat;

	public tk2dSprite[] listSpriteEnding;

	public tk2dSprite spriteXoay1;

	public tk2dSprite spriteXoay2;
		
	public GameObject rewardGroup;
	
	public GameObject rewardIconGroup;
	
	public tk2dTextMesh labelEndingInfo;
	
	public tk2dTextMesh labelConditionInfo;

	/// <summary>
	/// Gate for Back. The ending routines set it true after the result panel is filled, so leaving
	/// earlier does nothing.
	/// </summary>
	private bool canFinish;

	/// <summary>
	/// Static so it outlives this screen. Start clears it, and Finish sets it when a campaign goes
	/// from no stars to exactly one added star.
	/// </summary>
	public static bool getFirstStar;

	/// <summary>
	/// Null until Finish stores the server's result. Auto checks it so no moves are sent after the
	/// match has finished. ShowEndingVSSeq1 and ShowEndingVSSeq2 read the winner, fail condition
	/// and rewards from it.
	/// </summary>
	private CampaignReward campaignReward;
	
	/// <summary>
	/// Texture of the god portrait currently loaded. SetSkillGod reloads it only when the god id
	/// changes.
	/// </summary>
	private Texture2D textureGod;

	/// <summary>
	/// Id of the god whose portrait and name are shown; it starts at 0. In TRAILER mode SetSkillGod
	/// records it for ShowGodTrailer.
	/// </summary>
	private int shownGodId;
	
	public tk2dSprite bgt;
	// Use this for initialization
    IEnumerator Start()
    {
        // Start is a coroutine so the three god animations can be staggered at its end. All setup
        // before the first yield happens in the first frame.
        SoundManager.Instance.WarSound();
        campaignReward = null;
        WarScreen.getFirstStar = false;
		listPositionHand1Player = new Vector3[6];
		listPositionHand1Enemy = new Vector3[6];
		
		listPositionHand1Player [0] = new Vector3 (-353, -290, 7);
		listPositionHand1Player [1]  = new Vector3 (-225, -277, 4);
		listPositionHand1Player [2]  = new Vector3 (-94, -272, 1);
		listPositionHand1Player [3]  = new Vector3 (36, -272, -1);
		listPositionHand1Player [4]  = new Vector3 (166, -277, -4);
		listPositionHand1Player [5]  = new Vector3 (296, -290, -7);

		listPositionHand1Enemy [0] = new Vector3 (-353, 290, -7);
		listPositionHand1Enemy [1]  = new Vector3 (-225, 277, -4);
		listPositionHand1Enemy [2]  = new Vector3 (-94, 272, -1);
		listPositionHand1Enemy [3]  = new Vector3 (36, 272, 1);
		listPositionHand1Enemy [4]  = new Vector3 (166, 277, 4);
		listPositionHand1Enemy [5]  = new Vector3 (296, 290, 7);

	    // type drives every branch below. The three groups set speed, side and starting flow
	    // differently.
	    this.type = GameController.match.type;
	    if (this.type == MULTI || this.type == VSBOT || this.type == VSRUA || this.type == VSDUNGEON || type == TEST)
		{
			// Saved speed: no key or value 1 gives 1x, and any other stored value gives 2x.
			if (!PlayerPrefs.HasKey("speedWar"))
			{
				Time.timeScale = 1f;
			}
			else
			{
				int speed = PlayerPrefs.GetInt("speedWar");
				if (speed == 1)
				{
					Time.timeScale = 1f;
				}
				else
				{
					Time.timeScale = 2f;
				}
			}
			// fixedDeltaTime grows with timeScale so fixed updates keep the same real-time rate.
			// At 2x the step is 0.1 game seconds, which is still 0.05 real seconds.
			Time.fixedDeltaTime = 0.05f * Time.timeScale;

            // The local user sits at the bottom. If they are player1, player1's data goes to the
            // player widgets and before is true; otherwise the sides are swapped.
            if (GameController.match.player1.userId == this.playerUserId)
            {
                this.SetGraphicMatch(true);
                before = true;
                Debug.Log("true");
            }
            else
            {
                this.SetGraphicMatch(false);
                before = false;
                Debug.Log("false");
            }

			// When GameController.countCasual is 1, the match starts in auto. The server is asked
			// to play it out, the scene lock is shown, and both buttons switch to their auto
			// state.
			if (GameController.countCasual == 1)
			{
				PlayerAgent.SendAuto();
				LockScene.Instance.gameObject.SetActive(true);
				auto = true;
				ButtonAutoDisable();
				ButtonAttDisable();
			}
        }
	    else if (this.type == REPLAY || this.type == BOSS)
	    {
			// For REPLAY and BOSS the view follows whichever match player is logged in.
			if (this.playerUserId == GameController.match.player1.userId)
			{
			    this.SetGraphicMatch(true);
			}
			else if (this.playerUserId == GameController.match.player2.userId)
			{
			    this.SetGraphicMatch(false);
			}
			else
			{
			    // An unknown viewer, as in a replay of someone else's match, is shown from
			    // player1's side. playerUserId is reassigned to player1's id so the per-turn side
			    // checks in PlayMatch still work.
			    this.SetGraphicMatch(true);
                this.playerUserId = GameController.match.player1.userId;
			}
	    }
	    else if (this.type == TRAILER)
	    {
	        SetGraphicMatch(false);
            this.playerUserId = GameController.match.player2.userId;
	    }

		// At tutorial step 5 a dialog plays first. SettingMatch waits until HoiThoai_Finish, which
		// moves the tutorial to step 6.
		if (GameController.isTutorial && PlayerSettings.tutorial == 5)
		{
			DialogController hoithoai = Instantiate(hoithoaiPrefab) as DialogController;
			hoithoai.Hoithoai("tut_5");
			hoithoai.setListener(this);
		}
		else
		{
			SettingMatch ();
		}
		// Hides the scene lock and sets it transparent before the first turn is animated.
		LockScene.Instance.gameObject.SetActive(false);
		LockScene.Instance.SetTransparent();
		// The god animations start 0.35 s apart in game time, so at 2x speed the gaps halve. Only
		// the first has its playback speed lowered to 0.35.
		animationGod1.Play("skill");
        animationGod1["skill"].speed = 0.35f;
		yield return new WaitForSeconds(0.35f);
		animationGod2.Play("skill");
		yield return new WaitForSeconds(0.35f);
		animationGod3.Play("skill");
	}

	/// <summary>
	/// Starts the match flow for the chosen type. Live types show the opening draw from
	/// GameController.firstCard through DrawCard. Replayed types start PlayMatch.
	/// </summary>
	private void SettingMatch ()
	{
		if (type == MULTI || type == VSBOT || type == VSRUA || type == VSDUNGEON || type == TEST)
		{
			DrawCard (GameController.firstCard);
		}
		else if (type == REPLAY || type == BOSS || type == TRAILER)
		{
			// StartCoroutine runs PlayMatch up to its first yield before returning, so this catch
			// only sees exceptions raised in that first stretch.
			try
			{
				StartCoroutine (PlayMatch ());
			}
			catch (System.Exception)
			{
				ThongBao.Instance.ShowInfoReconnect("Trận đấu xuất hiện lỗi hệ thống.", LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));
			}
		}
	}

	/// <summary>
	/// direct true puts player1 at the bottom and player2 at the top; false swaps them. Both
	/// branches also fill health to max and build one god icon per deck entry.
	/// </summary>
	private void SetGraphicMatch (bool direct)
	{
		if (direct)
		{
			namePlayerLabel.text = GameController.match.player1.username;
			nameEnemyLabel.text = GameController.match.player2.username;
            levelPlayerLabel.text = GameController.match.player1.level + "";
            levelEnemyLabel.text = GameController.match.player2.level + "";
            healthPlayer = healthPlayerMax = GameController.match.player1.healthPoints;
            healthEnemy = healthEnemyMax = GameController.match.player2.healthPoints;

			healthPlayerLabel.text = healthPlayer + "/" + healthPlayerMax;
			healthEnemyLabel.text = healthEnemy + "/" + healthEnemyMax;
			// In BOSS matches the enemy's health number and bar are hidden; its health is still
			// tracked.
			if (type == BOSS)
			{
				healthEnemyLabel.gameObject.SetActive(false);
				healthEnemySprite.gameObject.SetActive(false);
			}
			avatarPlayer.SetAvatarGame(GameController.match.player1.avatarId);
			avatarEnemy.SetAvatarGame(GameController.match.player2.avatarId);
			// truc holds four slot positions, so deckGodPlayer1 and deckGodPlayer2 must have at
			// most four entries each.
			Vector3[] truc = new Vector3[4];
			truc[0] = new Vector3(527, -183, 180);
			truc[1] = new Vector3(471, -240, 180);
			truc[2] = new Vector3(527, -297, 180);
			truc[3] = new Vector3(584, -240, 180);
			listGodDeckPlayer = new List<GodGame>();
			listGodDeckEnemy = new List<GodGame>();
			GodGame godIcon;
            for (int i = 0; i < GameController.match.deckGodPlayer1.Length; i++)
			{
				godIcon = Instantiate(godPrefab) as GodGame;
				godIcon.transform.position = truc[i];
				// Parenting after the position is set keeps the world position just assigned.
				godIcon.transform.parent = transform;
                godIcon.SetDeckGodIcon(GameController.match.deckGodPlayer1[i]);
				listGodDeckPlayer.Add(godIcon);
			}
			truc[0] = new Vector3(527, 294, 180);
			truc[1] = new Vector3(471, 237, 180);
			truc[2] = new Vector3(527, 180, 180);
			truc[3] = new Vector3(584, 237, 180);
            for (int i = 0; i < GameController.match.deckGodPlayer2.Length; i++)
			{
				godIcon = Instantiate(godPrefab) as GodGame;
				godIcon.transform.position = truc[i];
				godIcon.transform.parent = transform;
				godIcon.SetDeckGodIcon(GameController.match.deckGodPlayer2[i]);
				listGodDeckEnemy.Add(godIcon);
			}
		}
		else
		{
            namePlayerLabel.text = GameController.match.player2.username;
            nameEnemyLabel.text = GameController.match.player1.username;
            levelPlayerLabel.text = GameController.match.player2.level + "";
            levelEnemyLabel.text = GameController.match.player1.level + "";
            healthPlayer = healthPlayerMax = GameController.match.player2.healthPoints;
            healthEnemy = healthEnemyMax = GameController.match.player1.healthPoints;

			healthPlayerLabel.text = healthPlayer + "/" + healthPlayerMax;
			healthEnemyLabel.text = healthEnemy + "/" + healthEnemyMax;

			avatarPlayer.SetAvatarGame(GameController.match.player2.avatarId);
			avatarEnemy.SetAvatarGame(GameController.match.player1.avatarId);
			
			Vector3[] truc = new Vector3[4];
			truc[0] = new Vector3(527, -183, 180);
			truc[1] = new Vector3(471, -240, 180);
			truc[2] = new Vector3(527, -297, 180);
			truc[3] = new Vector3(584, -240, 180);
			listGodDeckPlayer = new List<GodGame>();
			listGodDeckEnemy = new List<GodGame>();
			GodGame godIcon;
            for (int i = 0; i < GameController.match.deckGodPlayer2.Length; i++)
			{
				godIcon = Instantiate(godPrefab) as GodGame;
				godIcon.transform.position = truc[i];
				godIcon.transform.parent = transform;
                godIcon.SetDeckGodIcon(GameController.match.deckGodPlayer2[i]);
				listGodDeckPlayer.Add(godIcon);
			}
			truc[0] = new Vector3(527, 295, 180);
			truc[1] = new Vector3(471, 238, 180);
			truc[2] = new Vector3(527, 182, 180);
			truc[3] = new Vector3(584, 238, 180);
            for (int i = 0; i < GameController.match.deckGodPlayer1.Length; i++)
			{
				godIcon = Instantiate(godPrefab) as GodGame;
				godIcon.transform.position = truc[i];
				godIcon.transform.parent = transform;
                godIcon.SetDeckGodIcon(GameController.match.deckGodPlayer1[i]);
				listGodDeckEnemy.Add(godIcon);
			}
		}

		// Names shorter than 14 characters are centred under the avatar; longer ones keep the
		// prefab's anchor. Example: a 5-character name is centred, a 20-character one is not.
		if (namePlayerLabel.text.Length < 14)
		{
			namePlayerLabel.anchor = TextAnchor.MiddleCenter;
			namePlayerLabel.transform.localPosition = new Vector3(0, -90, 1);
		}
		if (nameEnemyLabel.text.Length < 14)
		{
			nameEnemyLabel.anchor = TextAnchor.MiddleCenter;
			nameEnemyLabel.transform.localPosition = new Vector3(0, 86, 1);
		}
	}


    /// <summary>
    /// Replays every stored turn on its side in order, then shows the ending. auto is forced true
    /// so Attack ends the playback and no hand cards become choosable.
    /// </summary>
    IEnumerator PlayMatch()
	{
		auto = true;
		// Trailers run at 8x, with fixedDeltaTime scaled to match. Other replays show the skip
		// button instead.
		if (type == TRAILER)
		{
			Time.timeScale = 8;
			Time.fixedDeltaTime = 0.05f * Time.timeScale;
		}
		else
		{
			ButtonAutoDisable();
			ButtonShowSkip();
			ButtonAttEnable();
		}

		MatchData match = GameController.match;
		for (int i = 0; i < match.listTurns.Count; i++)
		{
			// A turn whose userId is the local id is drawn and cast on the bottom side; any other
			// id goes to the top side.
			if (match.listTurns[i].userId == this.playerUserId)
			{
				yield return StartCoroutine(SetDrawCard(match.listTurns[i].card, true));
				yield return StartCoroutine(SetCast(match.listTurns[i].cardIndexs, true));
			}
			else
			{
				yield return StartCoroutine(SetDrawCard(match.listTurns[i].card, false));
				yield return StartCoroutine(SetCast(match.listTurns[i].cardIndexs, false));
			}
			yield return StartCoroutine(SetBattle(match.listTurns[i]));
		}
		
		ShowEndingAutoSeq1();
	}

    /// <summary>
    /// Leaves the screen only after an ending has set canFinish.
    /// </summary>
    public void Back ()
	{
		if (canFinish)
		{
			LockScene.Instance.SetGray();
			LockScene.Instance.LoadLevelBack();
		}
	}
	/**
	 * Player1 bị nhận một sát thương
	 */
	public  IEnumerator PlayerBeHit(int dam)
	{
		// Plain damage uses skill 5, the same id SetBattle treats as an ordinary attack.
		yield return StartCoroutine (PlayerBeHit (5, dam));
	}
	/**
	 * Player1 bị skill tấn công
	 */
	public  IEnumerator PlayerBeHit(int skill, int dam)
	{
		// Skill 6 plays the same hit effect as skill 5.
		if (skill == 6)
		{
			skill = 5;
		}
		// Fixed world position of the hit effect on the local (lower) side.
		Vector3 skillPosition = new Vector3(-559, -251, 100);
		if (skillGame1 == null)
		{
			skillGame1 = Instantiate (hitPrefab, skillPosition, Quaternion.identity) as SkillGame;
			skillGame1.transform.parent = transform;
		}
		else
		{
			skillGame1.gameObject.SetActive (true);
		}
		// If the skill id is unknown, the effect gets an empty target string.
		Skill s = GameController.GetSkill (skill);
		string target = string.Empty;
		if (s != null)
		{
			target = s.getTarget();
		}

		// SetSkillGame returns the effect's duration. Damage is shown only after that long in game
		// time.
		float time = skillGame1.SetSkillGame (skill, false, target);
		yield return new WaitForSeconds (time);
		// Skills 90 to 93 play their effect without changing the health display.
		switch (skill)
		{
		case 90:
        case 91:
        case 92:
        case 93:
			break;
		default:
	        yield return StartCoroutine(ShowDamPlayer(dam));
			break;
		}
    }


	/// <summary>
	/// healthPlayer jumps straight to its final value, clamped at 0, while a local float counts the
	/// shown value down. The count falls at twice the loss per second, so it takes about half a
	/// second of game time whatever the amount. Example: 30 health and 10 damage gives a target of
	/// 20, a drain of 20 per second, and about 0.5 s. Zero or negative damage shows nothing.
	/// </summary>
	IEnumerator ShowDamPlayer(int dam)
	{
		if (dam > 0)
		{
			Vector3 damEffectPosition = new Vector3(-489, -311, 60);
			GameObject damEffect = Object.Instantiate(damEffectPrefab, damEffectPosition, Quaternion.identity) as GameObject;
			damEffect.GetComponent<DamageEffect>().SetText("-" + dam, Color.red);
			float health = healthPlayer;
			if (healthPlayer - dam > 0)
			{
				healthPlayer = healthPlayer - dam;
			}
			else
			{
				healthPlayer = 0;
			}
			float healthDecreaseBy = health - healthPlayer;
            while (health > healthPlayer)
			{
				healthPlayerLabel.text = health.ToString("0") + "/" + healthPlayerMax;
				health = health - Time.deltaTime * healthDecreaseBy * 2;
				var clipRect = healthPlayerSprite.ClipRect;
				clipRect.width = health / healthPlayerMax;
				healthPlayerSprite.ClipRect = clipRect;
				// Each step waits half a frame's deltaTime, so the bar updates about every frame.
				yield return new WaitForSeconds(Time.deltaTime / 2);
			}
            // The label is rewritten with the exact integer, since the float can step just below
            // the target.
            healthPlayerLabel.text = healthPlayer + "/" + healthPlayerMax;
		}
	}

	/// <summary>
	/// Mirror of ShowDamPlayer for healing. healthPlayer rises by dam at once and the shown value
	/// climbs at 2 × dam per second, so it takes about half a second. The buff sound plays only
	/// when GameController.soundEffect is 1. Zero or negative amounts do nothing.
	/// </summary>
	IEnumerator ShowUpHealthPlayer(int dam)
	{
		if (dam > 0)
		{
            if (GameController.soundEffect == 1)
            {
                audio.PlayOneShot(LoadAssetFromAssetBundle.Instance.bundleSound.Load("buff") as AudioClip);
            }
            Vector3 damEffectPosition = new Vector3(-489, -311, 60);
			GameObject damEffect = Object.Instantiate(damEffectPrefab, damEffectPosition, Quaternion.identity) as GameObject;
			damEffect.GetComponent<DamageEffect>().SetText("+" + dam.ToString(), Color.green);
			float health = healthPlayer;
			healthPlayer += dam;

			while (health < healthPlayer)
			{
				healthPlayerLabel.text = health.ToString("0") + "/" + healthPlayerMax;
				health = health + Time.deltaTime * dam * 2;
				var clipRect = healthPlayerSprite.ClipRect;
				clipRect.width = health / healthPlayerMax;
				healthPlayerSprite.ClipRect = clipRect;
				yield return new WaitForSeconds(Time.deltaTime / 2);
			}
			healthPlayerLabel.text = healthPlayer + "/" + healthPlayerMax;
		}
	}
	/**
	 * Player2 bị nhận một sát thương
	 */
	public  IEnumerator EnemyBeHit(int dam)
	{
		// Same as PlayerBeHit(int) but for the top side, routed through skill 5.
		yield return StartCoroutine (EnemyBeHit (5, dam));
	}
	/**
	 * Player2 bị skill tấn công
	 */
	public  IEnumerator EnemyBeHit(int skill, int dam)
	{
		if (skill == 6)
		{
			skill = 5;
		}
		Vector3 skillPosition = new Vector3(-559, 253, 100);
		if (skillGame2 == null)
		{
			skillGame2 = Instantiate (hitPrefab, skillPosition, Quaternion.identity) as SkillGame;
			skillGame2.transform.parent = transform;
		}
		else
		{
			skillGame2.gameObject.SetActive (true);
		}
		Skill s = GameController.GetSkill (skill);
		string target = string.Empty;
		if (s != null)
		{
			target = s.getTarget();
		}
		
		float time = skillGame2.SetSkillGame (skill, false, target);
		yield return new WaitForSeconds (time);
		switch (skill)
		{
		case 90:
		case 91:
		case 92:
		case 93:
			break;
		default:
			yield return StartCoroutine(ShowDamEnemy(dam));
			break;
		}
	}
	
	/// <summary>
	/// Top-side copy of ShowDamPlayer, clamping healthEnemy at 0 and draining over about half a
	/// second.
	/// </summary>
	IEnumerator ShowDamEnemy(int dam)
	{
		if (dam > 0)
		{
			Vector3 damEffectPosition = new Vector3(-489, 311, 60);
			GameObject damEffect = Object.Instantiate(damEffectPrefab, damEffectPosition, Quaternion.identity) as GameObject;
			damEffect.GetComponent<DamageEffect>().SetText("-" + dam, Color.red);
			float health = healthEnemy;
			if (healthEnemy - dam > 0)
			{
				healthEnemy = healthEnemy - dam;
			}
			else
			{
				healthEnemy = 0;
			}

			float healthDecreaseBy = health - healthEnemy;
			
			while (health > healthEnemy)
			{
				healthEnemyLabel.text = health.ToString("0") + "/" + healthEnemyMax;
				health = health - Time.deltaTime * healthDecreaseBy * 2;
				var clipRect = healthEnemySprite.ClipRect;
				clipRect.width = health / healthEnemyMax;
				healthEnemySprite.ClipRect = clipRect;
                yield return new WaitForSeconds(Time.deltaTime / 2);
			}
            healthEnemyLabel.text = healthEnemy + "/" + healthEnemyMax;
		}
	}

	/// <summary>
	/// Top-side copy of ShowUpHealthPlayer, raising healthEnemy by dam.
	/// </summary>
	IEnumerator ShowUpHealthEnemy(int dam)
	{
		if (dam > 0)
		{
			if (GameController.soundEffect == 1)
			{
				audio.PlayOneShot(LoadAssetFromAssetBundle.Instance.bundleSound.Load("buff") as AudioClip);
			}
			Vector3 damEffectPosition = new Vector3(-489, 311, 60);
			GameObject damEffect = Object.Instantiate(damEffectPrefab, damEffectPosition, Quaternion.identity) as GameObject;
			damEffect.GetComponent<DamageEffect>().SetText("+" + dam.ToString(), Color.green);
			float health = healthEnemy;
			healthEnemy += dam;
			
			while (health < healthEnemy)
			{
				healthEnemyLabel.text = health.ToString("0") + "/" + healthEnemyMax;
				health = health + Time.deltaTime * dam * 2;
				var clipRect = healthEnemySprite.ClipRect;
				clipRect.width = health / healthEnemyMax;
				healthEnemySprite.ClipRect = clipRect;
				yield return new WaitForSeconds(Time.deltaTime / 2);
			}
			healthEnemyLabel.text = healthEnemy + "/" + healthEnemyMax;
		}
	}

	/// <summary>
	/// Resets the cards from index to the end of the row one after another, each waiting for the
	/// previous card's ResetPosition. Index 0 resets the whole row, and an index at or past Count
	/// does nothing.
	/// </summary>
	public  IEnumerator ResetListCardOnTablePlayer (int index)
	{
		for (int i = index; i < listCardOnTablePlayer.Count; i++)
		{
			yield return StartCoroutine (listCardOnTablePlayer[i].ResetPosition ());
		}
	}
	
	/// <summary>
	/// Same as ResetListCardOnTablePlayer for the enemy's table row.
	/// </summary>
	public  IEnumerator ResetListCardOnTableEnemy (int index)
	{
		for (int i = index; i < listCardOnTableEnemy.Count; i++)
		{
			yield return StartCoroutine (listCardOnTableEnemy[i].ResetPosition ());
		}
	}

	public void ButtonShowPass ()
	{
		buttonAttLabel.text = "QUA LƯỢT";
	}

	/// <summary>
	/// Besides relabelling, this moves the tutorial highlight to the next touch point.
	/// </summary>
	public void ButtonShowAtt ()
	{
		TouchNext();
		buttonAttLabel.text = "TẤN CÔNG";
	}

	public void ButtonShowSkip ()
	{
		buttonAttLabel.text = "BỎ QUA";
	}

	/// <summary>
	/// The active button and its disabled sprite are toggled as a pair, so one of them is visible
	/// at a time.
	/// </summary>
	public void ButtonAttEnable()
	{
		buttonAtt.gameObject.SetActive(true);
		buttonAttDisable.gameObject.SetActive(false); 
	}
	
	public void ButtonAttDisable()
	{
		buttonAtt.gameObject.SetActive(false);
		buttonAttDisable.gameObject.SetActive(true);
	}

	public void ButtonAutoEnable()
	{
		buttonAuto.gameObject.SetActive(true);
		buttonAutoDisable.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the auto button and applies the saved speed. The label names the speed a press of Auto
	/// would switch to: at 1x it offers x2, at 2x it offers x1.
	/// </summary>
	public void ButtonAutoDisable()
	{
		buttonAuto.gameObject.SetActive(true);
		buttonAutoDisable.gameObject.SetActive(false);

		if (!PlayerPrefs.HasKey("speedWar"))
		{
			buttonAutoLabel.text = "TỐC ĐỘ x2";
			Time.timeScale = 1f;
		}
		else
		{
			int speed = PlayerPrefs.GetInt("speedWar");
			if (speed == 1)
			{
				Time.timeScale = 1f;
				buttonAutoLabel.text = "TỐC ĐỘ x2";
			}
			else
			{
				Time.timeScale = 2f;
				buttonAutoLabel.text = "TỐC ĐỘ x1";
			}
		}
		Time.fixedDeltaTime = 0.05f * Time.timeScale;
	}

	/// <summary>
	/// In auto mode the button skips straight to the ending for the match type. Otherwise it
	/// commits the staged cards and sends their hand indexes to the server.
	/// </summary>
	public void Attack ()
	{
		if (auto)
		{
		    if (this.type == VSBOT || this.type == VSRUA || this.type == VSDUNGEON || type == MULTI || type == TEST)
			{
				ShowEndingVSSeq1();
			}
		    else if (this.type == REPLAY || this.type == BOSS || type == TRAILER)
		    {
				ShowEndingAutoSeq1();
		    }
		}
		else
		{
			attacking = true;
			ButtonAttDisable();
			List<int> listIndexMyMove = new List<int> ();
			// A table card still pre-placed is paired with the hand card whose preCard points at
			// it, and that hand card's index is recorded. Indexes are taken before any removal, so
			// they match the hand the server knows. They follow table order, not hand order.
			foreach (CardGame c in listCardOnTablePlayer)
			{
				if (c.STATUS == CardGame.CARD_ON_PRE_TABLE)
				{
					foreach (CardGame c1 in listCardOnHandPlayer)
					{
						if (c1.preCard == c)
						{
							listIndexMyMove.Add(listCardOnHandPlayer.IndexOf(c1));
						}
					}
					c.STATUS = CardGame.CARD_ON_TABLE;
				}
			}
			// Runs backwards so RemoveAt does not shift cards still to be checked. Example: with a
			// hand of A, B, C where B and C are staged, C goes at index 2 and then B at index 1.
			for (int i = listCardOnHandPlayer.Count -1; i>= 0; i--)
			{
				// Cards with targetType 0 leave choice mode now that the move is committed.
				if (listCardOnHandPlayer[i].card.targetType == 0)
				{
					listCardOnHandPlayer[i].SetCardNotChoice();
				}

				if (listCardOnHandPlayer[i].STATUS == CardGame.CARD_ON_PRE_TABLE)
				{
					GameObject g = listCardOnHandPlayer[i].gameObject;
					listCardOnHandPlayer.RemoveAt (i);
					Destroy(g);
				}
			}
			foreach (CardGame c in listCardOnHandPlayer)
			{
				StartCoroutine (c.ResetPosition ());
			}
			// The scene stays locked until the server's next callback unlocks it.
			LockScene.Instance.gameObject.SetActive(true);
			PlayerAgent.SendAttack(listIndexMyMove.ToArray());
            foreach (int i in listIndexMyMove.ToArray())
            {
                Debug.Log(i);
            }
			
			// Pushes the tutorial lock far forward on z once the player has attacked.
			if (lockTutorial != null)
			{
				lockTutorial.transform.position = new Vector3(0, 0, -100);
			}
		}
	}
	
	/// <summary>
	/// When auto is already on, the button toggles between 1x and 2x and saves the choice under
	/// "speedWar". Otherwise it turns auto on, first sending any staged cards as in Attack. Nothing
	/// is sent once campaignReward is set.
	/// </summary>
	public void Auto ()
	{
		if (auto)
		{
			if (Time.timeScale == 1f)
			{
				Time.timeScale = 2f;
				buttonAutoLabel.text = "TỐC ĐỘ x1";
				PlayerPrefs.SetInt("speedWar", 2);
			}
			else
			{
				Time.timeScale = 1f;
				buttonAutoLabel.text = "TỐC ĐỘ x2";
				PlayerPrefs.SetInt("speedWar", 1);
			}
			Time.fixedDeltaTime = 0.05f * Time.timeScale;
		}
		else
		{
			if (campaignReward == null)
			{
				List<int> listIndexMyMove = new List<int> ();
				foreach (CardGame c in listCardOnTablePlayer)
				{
					if (c.STATUS == CardGame.CARD_ON_PRE_TABLE)
					{
						foreach (CardGame c1 in listCardOnHandPlayer)
						{
							if (c1.preCard == c)
							{
								listIndexMyMove.Add (listCardOnHandPlayer.IndexOf (c1));
							}
						}
						c.STATUS = CardGame.CARD_ON_TABLE;
					}
				}
				for (int i = listCardOnHandPlayer.Count -1; i>= 0; i--)
				{
					if (listCardOnHandPlayer[i].card.targetType == 0)
					{
						listCardOnHandPlayer[i].SetCardNotChoice();
					}

					if (listCardOnHandPlayer[i].STATUS == CardGame.CARD_ON_PRE_TABLE)
					{
						GameObject g = listCardOnHandPlayer[i].gameObject;
						listCardOnHandPlayer.RemoveAt (i);
						Destroy(g);
					}
				}
				foreach (CardGame c in listCardOnHandPlayer)
				{
					StartCoroutine (c.ResetPosition ());
				}
				// If cards were staged, they are sent first and the auto request follows 0.5 s
				// later through WaitToAuto. With nothing staged, auto is requested at once.
				if (listIndexMyMove.Count > 0)
				{
					PlayerAgent.SendAttack(listIndexMyMove.ToArray());
					StartCoroutine (WaitToAuto ());
				}
				else
				{
					PlayerAgent.SendAuto();
					LockScene.Instance.gameObject.SetActive(true);
				}
			}
			auto = true;
			ButtonAutoDisable();
			ButtonAttDisable();
		}
	}

	/// <summary>
	/// Delays the auto request by 0.5 s of game time after an attack was sent, then locks the scene
	/// while the server plays on.
	/// </summary>
	IEnumerator WaitToAuto ()
	{
		yield return new WaitForSeconds (0.5f);
		PlayerAgent.SendAuto();
		LockScene.Instance.gameObject.SetActive(true);
	}

	/// <summary>
	/// Receives the turns the server played in auto. The work is queued on the main thread because
	/// it touches Unity objects and starts coroutines. It unlocks the scene, disables choices and
	/// plays the turns through SetShowAuto, which ends with the VS ending.
	/// </summary>
	public void ShowAuto (TurnData[] listTurns)
	{
		ThreadControl.QueueOnMainThread(delegate ()
		{
			if (type == VSBOT || type == VSRUA || type == VSDUNGEON)
			{
				ButtonShowSkip();
			}
			ButtonAttDisable();
			foreach (CardGame c in listCardOnHandPlayer)
			{
				c.SetCardNotChoice();
			}
			LockScene.Instance.gameObject.SetActive(false);

			try
			{
                StartCoroutine (SetShowAuto (listTurns));
			}
			catch (System.Exception)
			{
				ThongBao.Instance.ShowInfoReconnect("Trận đấu xuất hiện lỗi hệ thống.", LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));
			}
		});
	}

	/// <summary>
	/// Handles a drawn card from the server, using turnCount parity to decide whose draw it is.
	/// Bot-style matches act only when before is true. An even count is the local draw: turn 0 is
	/// shown directly, and later draws trigger PlayOneCircle with the buffered turns. An odd count
	/// buffers the enemy draw. In MULTI a local draw plays PlayOneHalfAfterCircle and an enemy draw
	/// plays PlayOneHalfBeforeCircle.
	/// </summary>
	public void DrawCard (Card card)
	{
		if (type == VSBOT || type == VSRUA || type == VSDUNGEON || type == TEST)
		{
			if (before)
			{
				if (GameController.turnCount % 2 == 0)
				{
					if (GameController.turnCount == 0)
					{
						ThreadControl.QueueOnMainThread(delegate ()
						{	
							StartCoroutine(SetDrawCard(card, true));
						});
					}
					else
					{
						GameController.playerDrawTurn = new TurnData();
						GameController.playerDrawTurn.card = card;
						ThreadControl.QueueOnMainThread(delegate ()
						{	
							try
							{
								StartCoroutine(PlayOneCircle());
							}
							catch (System.Exception)
							{
								ThongBao.Instance.ShowInfoReconnect("Trận đấu xuất hiện lỗi hệ thống.", LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));
							}
							LockScene.Instance.gameObject.SetActive(false);
						});
					}
				}
				else
				{
					GameController.enemyDrawTurn = new TurnData();
					GameController.enemyDrawTurn.card = card;
				}
			}
		}
		else if (type == MULTI)
		{
			// Example: with before false and turnCount 3, 3 % 2 == 1, so this is the local draw.
			bool playerDrawsNow = before ? GameController.turnCount % 2 == 0 : GameController.turnCount % 2 == 1;
			if (playerDrawsNow)
			{
				GameController.playerDrawTurn = new TurnData();
				GameController.playerDrawTurn.card = card;
				ThreadControl.QueueOnMainThread(delegate ()
				{	
					try
					{
						StartCoroutine(PlayOneHalfAfterCircle());
					}
					catch (System.Exception)
					{
						ThongBao.Instance.ShowInfoReconnect("Trận đấu xuất hiện lỗi hệ thống.", LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));
					}
				});
			}
			else
			{
				GameController.enemyDrawTurn = new TurnData();
				GameController.enemyDrawTurn.card = card;
				ThreadControl.QueueOnMainThread(delegate ()
				{	
					try
					{
						StartCoroutine(PlayOneHalfBeforeCircle());
					}
					catch (System.Exception)
					{
						ThongBao.Instance.ShowInfoReconnect("Trận đấu xuất hiện lỗi hệ thống.", LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));
					}
				});
			}
		}
	}

	/// <summary>
	/// Buffers one side's battle results. On the local half the turn is kept as battleTurn; on the
	/// other half its battles are attached to castTurn, which Cast must already have created for
	/// this count. turnCount then advances. Example: before true and turnCount 1 attaches to
	/// castTurn and leaves the count at 2.
	/// </summary>
	public void Battle (TurnData turn)
	{
		bool battleFirst = before ? GameController.turnCount % 2 == 0 : GameController.turnCount % 2 == 1;
		if (battleFirst)
		{
			GameController.battleTurn = turn;
		}
		else
		{
			GameController.castTurn.listBattles = turn.listBattles;
		}
		GameController.turnCount++;
	}

	/// <summary>
	/// Records only the opponent's cast, on the half opposite to the local draw. Local casts are
	/// already shown by Attack. Example: before true and turnCount 1 creates castTurn.
	/// </summary>
	public void Cast (int[] cardIndexs)
	{
		bool castNow = before ? GameController.turnCount % 2 == 1 : GameController.turnCount % 2 == 0;
		if (castNow)
		{
			GameController.castTurn = new TurnData();
			GameController.castTurn.cardIndexs = cardIndexs;
		}
	}

	/// <summary>
	/// Plays a buffered round in a fixed order: the local battle, the enemy draw, the enemy cast
	/// with its battles, then the local draw. Then it clears all four slots so they are not
	/// replayed. Any empty slot is skipped.
	/// </summary>
	IEnumerator PlayOneCircle ()
	{
		this.playerTurn = false;
		if (GameController.battleTurn != null)
		{
			yield return StartCoroutine(SetBattle (GameController.battleTurn));
		}
		if (GameController.enemyDrawTurn != null)
		{
			yield return StartCoroutine(SetDrawCard (GameController.enemyDrawTurn.card, false));
		}
		if (GameController.castTurn != null)
		{
			yield return StartCoroutine(SetCast (GameController.castTurn.cardIndexs, false));
			yield return StartCoroutine(SetBattle (GameController.castTurn));
		}
		if (GameController.playerDrawTurn != null)
		{
			yield return StartCoroutine(SetDrawCard (GameController.playerDrawTurn.card, true));
		}
		GameController.battleTurn = null;
		GameController.enemyDrawTurn = null;
		GameController.castTurn = null;
		GameController.playerDrawTurn = null;
    }

	/// <summary>
	/// First half of a MULTI round: the buffered battle and the enemy draw, after which only those
	/// two slots are cleared.
	/// </summary>
	IEnumerator PlayOneHalfBeforeCircle ()
	{
		if (GameController.battleTurn != null)
		{
			yield return StartCoroutine(SetBattle (GameController.battleTurn));
		}
		if (GameController.enemyDrawTurn != null)
		{
			yield return StartCoroutine(SetDrawCard (GameController.enemyDrawTurn.card, false));
		}
		GameController.battleTurn = null;
		GameController.enemyDrawTurn = null;
	}

	/// <summary>
	/// Second half of a MULTI round: the enemy cast with its battles and the local draw, after
	/// which those two slots are cleared.
	/// </summary>
	IEnumerator PlayOneHalfAfterCircle ()
	{
		if (GameController.castTurn != null)
		{
			yield return StartCoroutine(SetCast (GameController.castTurn.cardIndexs, false));
			yield return StartCoroutine(SetBattle (GameController.castTurn));
		}
		if (GameController.playerDrawTurn != null)
		{
			yield return StartCoroutine(SetDrawCard (GameController.playerDrawTurn.card, true));
		}
		GameController.castTurn = null;
		GameController.playerDrawTurn = null;
    }

	/// <summary>
	/// Ends a live match. StopAllCoroutines halts any animation still running and normal speed is
	/// restored. It is a win only when campaignReward names the local user as winner and
	/// failCondition is not 1. A null campaignReward, as when Attack skips in auto before Finish,
	/// shows the defeat panel.
	/// </summary>
	private void ShowEndingVSSeq1 ()
	{
		StopAllCoroutines();
		if (CardView.Instance != null)
		{
			Destroy(CardView.Instance.gameObject);
		}
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.05f * Time.timeScale;
		if (campaignReward != null && campaignReward.winnerId == playerUserId && campaignReward.failCondition != 1)
		{
			SoundManager.Instance.VictorySound();
			// Only English and Vietnamese set an ending sprite; other languages keep the prefab's
			// sprite.
			if (GameController.language == Language.English)
			{
				listSpriteEnding[0].SetSprite("victory2");
			}
			else if (GameController.language == Language.Vietnamese)
			{
				listSpriteEnding[0].SetSprite("chienthang");
			}
			groupEnding.gameObject.SetActive(true);
			groupEndingWin.SetActive(true);
			groupEndingDefeat.SetActive(false);
			// Spins the backdrop 720 degrees every 20 s in a linear loop for as long as the panel
			// is shown.
			iTween.RotateTo(spriteXoay1.gameObject, iTween.Hash("z", 720f, "time", 20f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		else
		{
			SoundManager.Instance.DefeatSound();
			if (GameController.language == Language.English)
			{
				listSpriteEnding[1].SetSprite("defeat (2)");
			}
			else if (GameController.language == Language.Vietnamese)
			{
				listSpriteEnding[1].SetSprite("thatbai");
			}
			groupEnding.gameObject.SetActive(true);
			groupEndingWin.SetActive(false);
			groupEndingDefeat.SetActive(true);
			iTween.RotateTo(spriteXoay2.gameObject, iTween.Hash("z", 720f, "time", 20f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		ShowEndingVSSeq2();
	}

	/// <summary>
	/// Fills the live-match reward panel. Without campaignReward the labels keep their prefab text.
	/// The condition message appears only in bot, Rua and dungeon modes when failCondition is 1. It
	/// then allows Back and, in the tutorial, reshapes the lock so the hand is shown over the
	/// panel.
	/// </summary>
	private void ShowEndingVSSeq2 ()
	{
		rewardGroup.SetActive(true);
		rewardIconGroup.transform.localPosition = new Vector3(-160, 1, -1);
		labelEndingSilver.transform.localPosition = new Vector3(255, 1, -1);
		rewardIconGroup.SetActive(true);
		labelEndingInfo.text = string.Empty;
		if (campaignReward != null)
		{
			labelEndingExp.text = campaignReward.exp + "";
			labelEndingSilver.text = campaignReward.silver + "";
			labelEndingSoul.text = string.Empty;
			labelEndingSoul.gameObject.SetActive(false);
			if (campaignReward.failCondition == 1 && (type == VSBOT || type == VSRUA || type == VSDUNGEON))
			{
				labelConditionInfo.text = "Không đủ điều kiện: " + GameController.conditionInfo;
			}
			else
			{
				labelConditionInfo.text = string.Empty;
			}
		}
		canFinish = true;
		if (lockTutorial != null)
		{
			lockTutorial.hand.gameObject.SetActive(true);
			lockTutorial.setLock(0, -200, 3000, 3000);
			Vector3 lockPosition = lockTutorial.transform.position;
			lockPosition.z = 40;
			lockTutorial.transform.position = lockPosition;
		}
	}

	/// <summary>
	/// Ending for replayed matches. A spectator (no user, or a user who played neither side) sees
	/// the victory panel; otherwise the result follows match.winnerId against playerUserId.
	/// </summary>
	private void ShowEndingAutoSeq1 ()
	{
		StopAllCoroutines();
		if (CardView.Instance != null)
		{
			Destroy(CardView.Instance.gameObject);
		}
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.05f * Time.timeScale;
		MatchData match = GameController.match;
		bool spectator = GameController.currentUser == null
			|| (GameController.currentUser.userId != match.player1.userId && GameController.currentUser.userId != match.player2.userId);
		if (spectator || match.winnerId == playerUserId)
		{
			SoundManager.Instance.VictorySound();
			if (GameController.language == Language.English)
			{
				listSpriteEnding[0].SetSprite("victory2");
			}
			else if (GameController.language == Language.Vietnamese)
			{
				listSpriteEnding[0].SetSprite("chienthang");
			}
			groupEnding.gameObject.SetActive(true);
			groupEndingWin.SetActive(true);
			groupEndingDefeat.SetActive(false);
			iTween.RotateTo(spriteXoay1.gameObject, iTween.Hash("z", 720f, "time", 20f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		else
		{
			SoundManager.Instance.DefeatSound();
			if (GameController.language == Language.English)
			{
				listSpriteEnding[1].SetSprite("defeat (2)");
			}
			else if (GameController.language == Language.Vietnamese)
			{
				listSpriteEnding[1].SetSprite("thatbai");
			}
			groupEnding.gameObject.SetActive(true);
			groupEndingWin.SetActive(false);
			groupEndingDefeat.SetActive(true);
			iTween.RotateTo(spriteXoay2.gameObject, iTween.Hash("z", 720f, "time", 20f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		ShowEndingAutoSeq2();
	}

	/// <summary>
	/// A spectator reads which player won. A BOSS match shows GameController's boss exp, silver and
	/// soul rewards. Any other case says who the local user beat or lost to.
	/// </summary>
	private void ShowEndingAutoSeq2 ()
	{
		rewardGroup.SetActive(true);
		rewardIconGroup.SetActive(false);
		MatchData match = GameController.match;
		bool spectator = GameController.currentUser == null
			|| (GameController.currentUser.userId != match.player1.userId && GameController.currentUser.userId != match.player2.userId);
		if (spectator)
		{
			if (match.winnerId == match.player1.userId)
			{
				labelEndingInfo.text = match.player1.username + " giành chiến thắng.";
			}
			else
			{
				labelEndingInfo.text = match.player2.username + " giành chiến thắng.";
			}
		}
		else if (type == BOSS)
		{
			rewardGroup.SetActive(true);
			rewardIconGroup.SetActive(true);
			labelEndingInfo.text = string.Empty;
			labelEndingExp.text = GameController.bossExp.ToString();
			labelEndingSilver.text = GameController.bossSilver.ToString();
			labelEndingSoul.text = GameController.bossSoul.ToString();
			labelEndingExp.gameObject.SetActive(true);
			labelEndingSilver.gameObject.SetActive(true);
			labelEndingSoul.gameObject.SetActive(true);
		}
		else
		{
			if (match.winnerId == playerUserId)
			{
				labelEndingInfo.text = "Bạn đã chiến thắng trước ";
			}
			else
			{
				labelEndingInfo.text = "Bạn đã thất bại trước ";
			}
			if (match.player1.userId == playerUserId)
			{
				labelEndingInfo.text += match.player2.username;
			}
			else
			{
				labelEndingInfo.text += match.player1.username;
			}
			// The panel background is sized to the message at 15 units per character. Example: 30
			// characters gives a width of 450.
			tk2dSlicedSprite background = rewardGroup.GetComponent<tk2dSlicedSprite>();
			Vector2 dimensions = background.dimensions;
			dimensions.x = labelEndingInfo.text.Length * 15f;
			background.dimensions = dimensions;
		}
		canFinish = true;
	}

	/// <summary>
	/// Server callback with the match result, queued to the main thread. SetFinish starts before
	/// the bookkeeping below, which updates campaign stars, map unlocks or dungeon unlocks by match
	/// type. TEST matches skip the bookkeeping and leave campaignReward unset.
	/// </summary>
	public void Finish (CampaignReward _campaignReward)
	{
		ThreadControl.QueueOnMainThread(delegate ()
		{
			if (type == TEST)
			{
				StartCoroutine(SetFinish());
				return;
			}
			campaignReward = _campaignReward;
			StartCoroutine(SetFinish());
			if (type != VSRUA && type != VSDUNGEON && type != MULTI)
			{
				Campaign campaign = CampaignScreen.listCampaigns.Find (delegate(Campaign c)
				{
					return c.id == CampaignScreen.currentCampaign;
				});
				CampaignMap map = CampaignScreen.listMaps.Find (delegate(CampaignMap m)
				{
					return m.id == campaign.mapId;
				});
				// Stars are stored as the latest result and the map gains the difference. Example:
				// a campaign at 1 star rewarded 3 gives addStar 2, so the map gains 2.
				int addStar = campaignReward.star - campaign.star;
				if (campaign.star <= 0 && addStar == 1)
				{
					WarScreen.getFirstStar = true;
				}
				map.star += addStar;
				campaign.star = campaignReward.star;
				// The next map unlocks only when this is the last campaign in the list, its map is
				// the current unlock frontier, it now has a star, and unlockMap is below the map
				// count.
				if (CampaignScreen.listCampaigns.IndexOf(campaign) == CampaignScreen.listCampaigns.Count - 1
				    && CampaignScreen.listMaps.IndexOf(map) == CampaignScreen.unlockMap
				    && campaign.star > 0
				    && CampaignScreen.unlockMap < CampaignScreen.listMaps.Count)
				{
					CampaignScreen.unlockMap++;
				}

				// Certain tutorial steps map to a tutorial level that is saved and sent to the
				// server. A result of more than one star also runs setTutFinished.
				int tutorialLevel = 0;
				switch (PlayerSettings.tutorial)
				{
				case 11:
					tutorialLevel = 2;
					break;
				case 19:
					tutorialLevel = 4;
					break;
				case 28:
					tutorialLevel = 6;
					break;
				case 46:
					tutorialLevel = 9;
					break;
				case 47:
					tutorialLevel = 10;
					break;
				}
				if (tutorialLevel > 0)
				{
					PlayerAgent.UpdateTutorial(tutorialLevel);
					PlayerSettings.tutorialLevel = tutorialLevel;
					if (campaignReward.star > 1)
					{
						setTutFinished();
					}
				}
			}
			else if (type == VSRUA)
			{
				CampaignRua campaignRua = CampaignScreen.listCampaignRuas.Find (delegate(CampaignRua c)
				{
					return c.id == CampaignScreen.currentCampaign;
				});
				int addStar = campaignReward.star - campaignRua.star;
				if (campaignRua.star <= 0 && addStar == 1)
				{
					WarScreen.getFirstStar = true;
				}
				campaignRua.star = campaignReward.star;
			}
			else if (type == VSDUNGEON && campaignReward.winnerId == GameController.currentUser.userId
			         && CampaignScreen.dungeonUnlock <= CampaignScreen.currentCampaign + 1)
			{
				CampaignScreen.dungeonUnlock++;
			}
		});
	}
	
	/// <summary>
	/// In auto, SetShowAuto shows the ending, so only the attack button is re-enabled outside bot
	/// modes. Otherwise it plays whatever turn slots are still buffered, in PlayOneCircle's order,
	/// before the VS ending. The slots are not cleared here.
	/// </summary>
	IEnumerator SetFinish()
	{
		Debug.Log("Finish");
		if (auto)
		{
			if (type != VSBOT && type != VSRUA && type != VSDUNGEON)
			{
				ButtonAttEnable();
			}
		}
		else
		{
			LockScene.Instance.gameObject.SetActive(false);
			if (GameController.battleTurn != null)
			{
				yield return StartCoroutine(SetBattle (GameController.battleTurn));
			}
			if (GameController.enemyDrawTurn != null)
			{
				yield return StartCoroutine(SetDrawCard (GameController.enemyDrawTurn.card, false));
			}
			if (GameController.castTurn != null)
			{
				yield return StartCoroutine(SetCast (GameController.castTurn.cardIndexs, false));
				yield return StartCoroutine(SetBattle (GameController.castTurn));
			}
			if (GameController.playerDrawTurn != null)
			{
				yield return StartCoroutine(SetDrawCard (GameController.playerDrawTurn.card, true));
			}
			ShowEndingVSSeq1();
		}
	}
	
	IEnumerator SetDrawCard(Card card, bool playerCard)
	{
		// The turn counter is stored only in turnLabel, so the label must hold integer text for
		// int.Parse.
		int turn = int.Parse(turnLabel.text);
        // Trailers switch to 4x when turn 4 is drawn and back to 1x at turn 9.
        if (this.type == TRAILER)
        {
            if (turn == 4)
            {
                Time.timeScale = 4f;
            }
            else if (turn == 9)
            {
                Time.timeScale = 1f;
            }
            Time.fixedDeltaTime = 0.05f * Time.timeScale;
        }
		// In VSBOT the auto button is offered from campaign 6 onward, or earlier once that
		// campaign has a star. TEST, Rua and dungeon modes offer it every turn.
		if (type == VSBOT)
		{
			if (CampaignScreen.currentCampaign > 5)
			{
				ButtonAutoEnable();
			}
			else
			{      
				Campaign campaign = CampaignScreen.listCampaigns.Find (delegate(Campaign c)
				                                                       {
					return c.id == CampaignScreen.currentCampaign;
				});
				
				if (campaign.star > 0)
				{
					ButtonAutoEnable();
				}
			}
		}
		else if (type == TEST || type == VSRUA || type == VSDUNGEON)
		{
			ButtonAutoEnable();
		}
		turnLabel.text = (turn + 1) + "";
		// Each card already in the local hand counts down one turn before the new card arrives.
		if (playerCard)
		{
			foreach (CardGame c in listCardOnHandPlayer)
			{
				c.MinusTurnCard();
			}
		}
		// A null card still advances the counter and the choice setup below, but no card is
		// spawned.
		if (card != null)
		{
			Vector3 position;
			
			GameObject g;
            if (playerCard)
            {
                // Cards spawn at y -340 or 340, off the visible area on their side, and
                // MoveCardToHand animates them in.
                position = new Vector3(11, -340, 200);
            	g = Instantiate(cardPrefab, position, Quaternion.identity) as GameObject;
				g.transform.parent = transform;
				CardGame c = g.GetComponent<CardGame>();
	            CardBase skill = GameController.GetCardSkill(card.skillId);
	            c.SetCardGame(card, skill, playerCard);
	            yield return StartCoroutine(c.MoveCardToHand());
            }
            else
            {
            	position = new Vector3(11, 340, 200);
				g = Instantiate(cardPrefab, position, Quaternion.identity) as GameObject;
				g.transform.parent = transform;
				CardGame c = g.GetComponent<CardGame>();
	            CardBase skill = GameController.GetCardSkill(card.skillId);
	            c.SetCardGame(card, skill, playerCard);
	            yield return StartCoroutine(c.MoveCardToHand());
            }

            Debug.Log("Card " + card.id + " draw " + card.skillId + " " + card.attact + "/" + card.health + " " + card.costTurn);
		}
		
		if (playerCard)
		{
			playerTurn = true;
			// Cards with targetType 0 or less become choosable and their positions become tutorial
			// touch points. With none to choose, the turn is committed at once through Attack.
			if (!auto)
			{
				int count = 0;
				listTouch.Clear();
				touchTime = 0;
				foreach (CardGame c in listCardOnHandPlayer)
				{
					if (c.card.targetType <= 0)
					{
						Vector2 v = new Vector2(c.transform.position.x, c.transform.position.y);
						listTouch.Add(v);
						c.SetCardCanChoice();
						count = count + 1;
					}
				}

				if (count <= 0)
				{
					Attack ();
					attacking = true;
				}
				else
				{
					ButtonShowPass();
					ButtonAttEnable();
					attacking = false;
					// In early VSBOT campaigns still at zero stars, the tutorial adds the attack
					// button's point to listTouch and shows the lock on touch point touchTime.
					// Campaign 3 puts that point first, once.
					if (this.type == VSBOT && CampaignScreen.currentCampaign <= 5)
					{
						Campaign campaign = CampaignScreen.listCampaigns.Find (delegate(Campaign c)
						                                                       {
							return c.id == CampaignScreen.currentCampaign;
						});
						if (campaign.star == 0)
						{
							Vector2 v = new Vector2(526, -75);
							if (CampaignScreen.currentCampaign == 3 && !tutorialTouchAdded)
							{
								listTouch.Insert(0, v);
								tutorialTouchAdded = true;
							}
							else
							{
								listTouch.Add(v);
							}
							if (lockTutorial == null)
							{
								lockTutorial = Instantiate(lockTutorialPrefab) as LockTutorialScript;
							}
							else
							{
								lockTutorial.hand.gameObject.SetActive(true);
							}
								
							lockTutorial.setLock((int)listTouch[touchTime].x, (int)listTouch[touchTime].y, 130, 143);
							lockTutorial.transform.position = new Vector3(0, 0, 110);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// In TRAILER mode a god skill ends the playback: the god is recorded, the tut_6 dialog starts,
	/// and all coroutines stop. The dialog's finish later runs ShowGodTrailer. Otherwise a god
	/// banner slides in, stays 3 s, slides out, and is hidden after 1.3 s more.
	/// </summary>
	IEnumerator SetSkillGod (int _godId)
	{
		if (type == TRAILER)
		{
			shownGodId = _godId;
			HoiThoai_tut6();
			StopAllCoroutines();

			if (CardView.Instance != null)
			{
				Destroy(CardView.Instance.gameObject);
			}
		}
		else
		{
			godAnimation.gameObject.SetActive(true);
			
			animationGod1.Play("skill");
			animationGod2.Play("skill");
			animationGod3.Play("skill");
			
			// The portrait, name and colour are reloaded only for a new god id; repeats of the
			// same god reuse textureGod.
			if (shownGodId != _godId)
			{
				shownGodId = _godId;
				
				if (textureGod != null)
				{
					Resources.UnloadUnusedAssets();
				}
            	
				textureGod = LoadAssetFromAssetBundle.Instance.bundleGod.Load(this.shownGodId + "2", typeof(Texture2D)) as Texture2D;
				god.sprite = Sprite.Create(textureGod, new Rect(0,0,textureGod.width,textureGod.height), new Vector2(0.5f, 0.5f), 1f);
				
				GodInfo godInfo = GameController.GetGod(shownGodId);
				Skill skill = GameController.GetSkill(godInfo.skillId);
                this.nameGodLabel.text = godInfo.name + " - " + skill.getTarget();
                SetColorGodName(shownGodId);
            }
			// Centres the portrait on a 1280-wide layout. Example: a 400-pixel texture moves to x
			// 440.
			iTween.MoveTo(god.gameObject, iTween.Hash("x", 640f - textureGod.width/2, "time", 1.1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(nameGod.gameObject, iTween.Hash("x", 0f, "time", 1.1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (3);
			iTween.MoveTo(god.gameObject, iTween.Hash("x", 1600f, "time", 1.1f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(nameGod.gameObject, iTween.Hash("x", -1600f, "time", 1.1f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1.3f);
			godAnimation.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// value indexes the slot arrays directly, so it must be a valid slot for that side.
	/// </summary>
	private void SetGodActivePlayer (int value)
	{
		listGodCardActivePlayer[value].SetActive(true);
	}

	/// <summary>
	/// Turning a slot off also greys the matching deck icon in listGodDeckPlayer.
	/// </summary>
	private void SetGodDeactivePlayer (int value)
	{
		listGodCardActivePlayer[value].SetActive(false);
		listGodDeckPlayer[value].SetColorGray();
	}

	private void SetGodActiveEnemy (int value)
	{
		listGodCardActiveEnemy[value].SetActive(true);
	}

	private void SetGodDeactiveEnemy (int value)
	{
		listGodCardActiveEnemy[value].SetActive(false);
		listGodDeckEnemy[value].SetColorGray();
	}

	/// <summary>
	/// Moves the tutorial highlight to the next touch point. listTouch needs an entry at the new
	/// touchTime.
	/// </summary>
	private void TouchNext ()
	{
		if (lockTutorial != null)
		{
			touchTime++;
			lockTutorial.setLock((int)listTouch[touchTime].x, (int)listTouch[touchTime].y, 130, 143);
		}
	}

	/// <summary>
	/// Dialog listener callback. The end of the step-5 dialog moves the tutorial to step 6 and
	/// starts the match. The end of the step-6 dialog plays the god trailer.
	/// </summary>
	public void HoiThoai_Finish ()
	{
		Debug.Log("HoiThoai_FinishHoiThoai_FinishHoiThoai_Finish");
		if (GameController.isTutorial && PlayerSettings.tutorial == 5)
		{
			PlayerSettings.tutorial = 6;
			SettingMatch();
		}
		else if (GameController.isTutorial && PlayerSettings.tutorial == 6)
		{
			StartCoroutine(ShowGodTrailer());
		}
	}

	public void HoiThoai_tut6()
	{
		if (GameController.isTutorial && PlayerSettings.tutorial == 6)
		{
			DialogController hoithoai = Instantiate(hoithoaiPrefab) as DialogController;
			hoithoai.Hoithoai("tut_6");
			hoithoai.setListener(this);
		}
	}

	/// <summary>
	/// Fades bgt in over 1 s, then loads the next screen after 3 s of game time.
	/// </summary>
	public IEnumerator Finish_tut6()
	{
		bgt.gameObject.SetActive(true);
		// iTween calls TweenedSomeValueTrainer by name on each update, so renaming that method
		// stops the fade.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 1f,
											   "onupdate", "TweenedSomeValueTrainer"));

		yield return new WaitForSeconds(3);

		ShowNextScreen();
	}

	private void TweenedSomeValueTrainer (float val)
	{
		Color color = bgt.color;
		color.a = val;
		bgt.color = color;
	}

	/// <summary>
	/// The next scene is loaded by its name string, behind the grey scene lock.
	/// </summary>
	public void ShowNextScreen()
	{
		LockScene.Instance.SetGray();
		LockScene.Instance.LoadLevel("DaoPhucSinhScreen");
	}


	/// <summary>
	/// Needs lockTutorial to exist. Setting timeScale to 0 freezes game-time waits and tweens until
	/// something sets the scale again.
	/// </summary>
	public void ShowTrailerHPIncrease()
	{
		Destroy(lockTutorial.gameObject);
		Debug.Log("Show trailer hoi mau");
		Tutorial_Card tutorialCard = Instantiate(tutorialCardPrefab) as Tutorial_Card;
		tutorialCard.SetCardTieuYeuHoiMau();
		Time.timeScale = 0;
		Time.fixedDeltaTime = 0.05f * Time.timeScale;
	}

	/// <summary>
	/// Gives the god name sprite and label the same colour. Ids 1 to 24 each have one; any other id
	/// keeps the previous colour.
	/// </summary>
	private void SetColorGodName (int godId)
	{
		switch (godId)
		{
		case 1:
			nameGod.color = nameGodLabel.color = new Color(0.14901961f, 0.6627451f, 1f);
			break;
		case 2:
			nameGod.color = nameGodLabel.color = new Color(0.7137255f, 0.24313726f, 0.047058824f);
			break;
		case 3:
			nameGod.color = nameGodLabel.color = new Color(0.48235294f, 0.67058825f, 0.92156863f);
			break;
		case 4:
			nameGod.color = nameGodLabel.color = new Color(0.14901961f, 0.2509804f, 0.16862746f);
			break;
		case 5:
			nameGod.color = nameGodLabel.color = new Color(0.43137255f, 0.18039216f, 0.14117648f);
			break;
		case 6:
			nameGod.color = nameGodLabel.color = new Color(0.14117648f, 0.28235295f, 0.6f);
			break;
		case 7:
			nameGod.color = nameGodLabel.color = Color.yellow;
			break;
		case 8:
			nameGod.color = nameGodLabel.color = new Color(0.2784314f, 0.6117647f, 0.5176471f);
			break;
		case 9:
			nameGod.color = nameGodLabel.color = new Color(0.03529412f, 0.1764706f, 0.3647059f);
			break;
		case 10:
			nameGod.color = nameGodLabel.color = new Color(0.6627451f, 0.1254902f, 0.16470589f);
			break;
		case 11:
			nameGod.color = nameGodLabel.color = new Color(0.3372549f, 0.3882353f, 0.59607846f);
			break;
		case 12:
			nameGod.color = nameGodLabel.color = new Color(0.27450982f, 0.09411765f, 0.28627452f);
			break;
		case 13:
			nameGod.color = nameGodLabel.color = new Color(0.31764707f, 0.10980392f, 0.2901961f);
			break;
		case 14:
			nameGod.color = nameGodLabel.color = new Color(0.99607843f, 0.99607843f, 0.8745098f);
			break;
		case 15:
			nameGod.color = nameGodLabel.color = new Color(0.93333334f, 0.19607843f, 0.4117647f);
			break;
		case 16:
			nameGod.color = nameGodLabel.color = new Color(0.27450982f, 0.22745098f, 0.16470589f);
			break;
		case 17:
			nameGod.color = nameGodLabel.color = new Color(0.7058824f, 0.21960784f, 0.21568628f);
			break;
		case 18:
			nameGod.color = nameGodLabel.color = new Color(0.1764706f, 0.19215687f, 0.101960786f);
			break;
		case 19:
			nameGod.color = nameGodLabel.color = new Color(0.18039216f, 0.5921569f, 0.72156864f);
			break;
		case 20:
			nameGod.color = nameGodLabel.color = new Color(1f, 0f, 0.33333334f);
			break;
		case 21:
			nameGod.color = nameGodLabel.color = new Color(0.92941177f, 0.627451f, 0.21960784f);
			break;
		case 22:
			nameGod.color = nameGodLabel.color = new Color(0.41960785f, 0.5764706f, 0.87058824f);
			break;
		case 23:
			nameGod.color = nameGodLabel.color = Color.white;
			break;
		case 24:
			nameGod.color = nameGodLabel.color = new Color(0.14117648f, 0.9019608f, 0.9647059f);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Removes the tutorial lock along with this screen, since that object is not parented to it.
	/// </summary>
	private void OnDestroy ()
	{
		if (lockTutorial != null)
		{
			Destroy(lockTutorial.gameObject);
		}
		// Clearing _instance stops callbacks that arrive after the scene is unloaded from reaching
		// a destroyed screen; a newer screen's _instance stays.
		if (_instance == this) _instance = null;
	}

	/// <summary>
	/// Sends tutorial level 11 to the server and shows the reconnect prompt with localized texts.
	/// </summary>
	public void setTutFinished()
	{
		PlayerAgent.UpdateTutorial(11);
		ThongBao.Instance.ShowInfoReconnectTutorial(LanguageManager.GetText("disconnectionLog"), LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));
	}

	IEnumerator wait2sfinishTut ()
	{
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// Plays each BattleData in order. A negative index is a god skill with no acting card;
	/// otherwise the actor comes from its side's table row. Skill 5 uses the attack animations and
	/// other skills the cast animations. A negative targetIndex hits the avatar, a value of 0 or
	/// more is damage, and a negative value heals by its magnitude. Example: value -8 heals 8.
	/// </summary>
	IEnumerator SetBattle (TurnData turn)
	{
		if (turn.listBattles == null)
		{
			yield break;
		}
		foreach (BattleData battle in turn.listBattles)
		{
			bool playerSide = battle.userId == playerUserId;
			CardGame actor = null;
			if (battle.index < 0)
			{
				yield return StartCoroutine(SetSkillGod(battle.skillId));
			}
			else
			{
				actor = (playerSide ? listCardOnTablePlayer : listCardOnTableEnemy)[battle.index];
				yield return StartCoroutine(battle.skillId == 5 ? actor.CardAttack() : actor.CardCast());
			}
			bool targetPlayerSide = battle.targetUserId == playerUserId;
			if (battle.targetIndex < 0)
			{
				if (battle.value >= 0)
				{
					yield return StartCoroutine(targetPlayerSide ? PlayerBeHit(battle.skillId, battle.value) : EnemyBeHit(battle.skillId, battle.value));
				}
				else
				{
					yield return StartCoroutine(targetPlayerSide ? ShowUpHealthPlayer(-battle.value) : ShowUpHealthEnemy(-battle.value));
				}
			}
			else
			{
				CardGame target = (targetPlayerSide ? listCardOnTablePlayer : listCardOnTableEnemy)[battle.targetIndex];
				if (battle.value < 0)
				{
					yield return StartCoroutine(target.showHealthUp(-battle.value));
				}
				else if (battle.skillId == 5)
				{
					yield return StartCoroutine(target.Hited(battle.value));
				}
				else
				{
					yield return StartCoroutine(target.Skill(hitPrefab, battle.skillId, battle.value));
					yield return StartCoroutine(target.showHealthDam(battle.value));
				}
				// A target card still on the table with health at or below 0 goes to the grave
				// before the actor's closing animation.
				if (target.STATUS == CardGame.CARD_ON_TABLE && target.card.health <= 0)
				{
					yield return StartCoroutine(target.MoveCardToGrave());
				}
			}
			if (actor != null)
			{
				yield return StartCoroutine(battle.skillId == 5 ? actor.CardAttackEnd() : actor.CardCastEnd());
			}
		}
	}

	/// <summary>
	/// Moves the hand cards at the given indexes to the table in the order given. Indexes are
	/// resolved to cards in a first pass, so each refers to the hand as it stood before any card
	/// moved. A null array does nothing.
	/// </summary>
	IEnumerator SetCast (int[] cardIndexs, bool playerSide)
	{
		if (cardIndexs == null)
		{
			yield break;
		}
		List<CardGame> hand = playerSide ? listCardOnHandPlayer : listCardOnHandEnemy;
		List<CardGame> cast = new List<CardGame>();
		foreach (int index in cardIndexs)
		{
			cast.Add(hand[index]);
		}
		foreach (CardGame c in cast)
		{
			yield return StartCoroutine(playerSide ? c.MoveCardToTablePlayerAuto() : c.MoveCardToTable());
		}
	}

	/// <summary>
	/// Plays the server's auto turns the same way PlayMatch does, then shows the live-match ending.
	/// </summary>
	IEnumerator SetShowAuto (TurnData[] listTurns)
	{
		foreach (TurnData turn in listTurns)
		{
			bool playerSide = turn.userId == playerUserId;
			yield return StartCoroutine(SetDrawCard(turn.card, playerSide));
			yield return StartCoroutine(SetCast(turn.cardIndexs, playerSide));
			yield return StartCoroutine(SetBattle(turn));
		}
		ShowEndingVSSeq1();
	}

	/// <summary>
	/// Shows the god recorded by SetSkillGod in TRAILER mode: loads its portrait, name and colour,
	/// slides them in, holds 3 s, then runs the closing fade.
	/// </summary>
	IEnumerator ShowGodTrailer ()
	{
		godAnimation.gameObject.SetActive(true);
		textureGod = LoadAssetFromAssetBundle.Instance.bundleGod.Load(shownGodId + "2", typeof(Texture2D)) as Texture2D;
		god.sprite = Sprite.Create(textureGod, new Rect(0, 0, textureGod.width, textureGod.height), new Vector2(0.5f, 0.5f), 1f);
		GodInfo godInfo = GameController.GetGod(shownGodId);
		nameGodLabel.text = godInfo.name + " - " + GameController.GetSkill(godInfo.skillId).getTarget();
		SetColorGodName(shownGodId);
		iTween.MoveTo(god.gameObject, iTween.Hash("x", 640f - textureGod.width/2, "time", 1.1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(nameGod.gameObject, iTween.Hash("x", 0f, "time", 1.1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (3);
		yield return StartCoroutine(Finish_tut6());
	}
}
