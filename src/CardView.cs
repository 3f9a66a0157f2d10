using UnityEngine;

public class CardView : MonoBehaviour {
	static CardView instance;
	public static CardView Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	/// <summary>A tap on the view closes it, and Instance is cleared so that another card's view can open.</summary>
	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}

	void OnDisable(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	void OnDestroy(){
		if(instance == this) instance = null;
	}

	void On_SimpleTap(Gesture gesture){
		if(gesture.pickObject == gameObject) Destroy(gameObject);
	}

	public Card card;
	public bool showLock;
	public int atAdd;
	public int hpAdd;
	public int raceAttAdd;
	public int raceHpAdd;
	public tk2dTextMesh atLabel;
	public tk2dTextMesh hpLabel;
	public GameObject lockObject;

	public void SetCardView(Card _card, bool _showLock){
		SetCardView(_card, 0, 0, 0, 0, _showLock);
	}

	public void SetCardView(Card _card, int _atAdd, int _hpAdd, int _raceAttAdd, int _raceHpAdd, bool _showLock){
		card = _card;
		atAdd = _atAdd;
		hpAdd = _hpAdd;
		raceAttAdd = _raceAttAdd;
		raceHpAdd = _raceHpAdd;
		showLock = _showLock;
		// The buffs count as CardGame shows them: only for the race they name (9: every race), AT when positive, HP as a percent.
		CardBase baseCard = Net.ClientState.getCardBase(card.baseId);
		bool atRace = baseCard.race == raceAttAdd || raceAttAdd == 9;
		bool hpRace = baseCard.race == raceHpAdd || raceHpAdd == 9;
		atLabel.text = "AT " + (card.attack + (atRace && atAdd > 0 ? atAdd : 0));
		hpLabel.text = "HP " + (card.health + (hpRace ? Mathf.FloorToInt((float)hpAdd * card.health / 100f) : 0));
		lockObject.SetActive(showLock);
	}

	/// <summary>A boss card's buffs, which the server sends (659) for the card tapped: shown as the other cards' are, and the lock the tap showed is lifted.</summary>
	public void UpdateBossInfo(int bossValue1, int bossValue2, int bossValue3, int bossValue4){
		SetCardView(card, bossValue1, bossValue2, bossValue3, bossValue4, showLock);
		LockScene.Instance.gameObject.SetActive(false);
	}

	public void ShowSkillLevel15(int skillValue1, int skillValue2){
	}

	public void DisableLock(){
		lockObject.SetActive(false);
	}
}
