using UnityEngine;

/// <summary>
/// The lock shown over the screens while the game waits for the server, and the screen loader: it
/// knows the current screen by name. The object is kept across levels.
/// </summary>
public class LockScene : MonoBehaviour {
	static LockScene instance;
	public static LockScene Instance { get { return instance; } }

	public static string currentScreen = string.Empty;
	public static string lastScreen = string.Empty;
	public static GameObject currentScreenObject;

	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>Leaves the current screen for the level of that name.</summary>
	public void LoadLevel(string levelName){
		lastScreen = currentScreen;
		currentScreen = levelName;
		Application.LoadLevel(levelName);
		currentScreenObject = GameObject.Find(levelName);
	}

	/// <summary>Puts under the screen one button per level named, which loads its level when clicked.</summary>
	public static void LevelButtons(Transform screen, params string[] levels){
		foreach(string level in levels) Button(screen, level, instance.gameObject, "LoadLevelOf");
	}

	/// <summary>A button under the screen, named, that sends the method to the target when clicked.</summary>
	public static void Button(Transform screen, string name, GameObject target, string method){
		tk2dUIItem button = new GameObject(name).AddComponent<tk2dUIItem>();
		button.transform.parent = screen;
		button.sendMessageTarget = target;
		button.SendMessageOnClickMethodName = method;
	}

	void LoadLevelOf(tk2dUIItem button){
		LoadLevel(button.name);
	}

	public static int indexCardShare;
	public GameObject gray;

	public void SetGray(){
		gray.SetActive(true);
	}

	public void SetTransparent(){
		gray.SetActive(false);
	}

	public void LoadLevelBack(){
		LoadLevel(lastScreen);
	}

	/// <summary>Leaves the current screen for the level of that name, with backScreen as the screen to go back to.</summary>
	public void LoadLevel(string levelName, string backScreen){
		LoadLevel(levelName);
		lastScreen = backScreen;
	}

	/// <summary>Opens the share panel for a card (or god) the player got; index counts the panels opened.</summary>
	public void showFbCardShare(int cardId, int baseCardId, bool isGod, int index){
		indexCardShare = index;
		var share = Instantiate(Resources.Load("FbShareCard", typeof(FbShareCard))) as FbShareCard;
		share.setCard(cardId, baseCardId, isGod);
	}
	/// <summary>The popup that says the ticket is bought.</summary>
	public GameObject popupBuyTicketSuccess;

	public void BackChoiceWarClanScreen(){
		LoadLevel("ChooseClanWarScreen");
	}

	public void ShowPopupBuyTickerSuccess(){
		popupBuyTicketSuccess.SetActive(true);
	}

	/// <summary>The popup's close button.</summary>
	public void ClosePopupBuyTicketSuccess(){
		popupBuyTicketSuccess.SetActive(false);
	}
}
