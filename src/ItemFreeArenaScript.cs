/*
 * Shows one free arena room and reports taps on it. While enabled it listens to EasyTouch simple
 * taps, and it passes a tap that picks this object to the listener, with itemId. The set methods
 * change the background sprite. The empty, waiting and fighting states also set the translated
 * status text.
 */
using UnityEngine;

/// <summary>
/// One of the free arena's 32 rooms: its state shows on its background and status, and a tap on it
/// is handed to the screen with the room's index.
/// </summary>
public class ItemFreeArenaScript : MonoBehaviour {
	public int itemId;
	public tk2dSprite bg;
	public tk2dTextMesh txtStatus;
	public ItemFreeArenaInterface listener;

	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}

	void OnDisable(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	/// <summary>
	/// Removing the handler again after OnDisable has run is harmless, because removing a delegate
	/// that is not attached does nothing.
	/// </summary>
	void OnDestroy(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	void On_SimpleTap(Gesture gesture){
		// Every room receives every tap, so the pickObject check keeps only taps on this room;
		// without a listener the tap is dropped.
		if(gesture.pickObject == gameObject && listener != null){
			listener.On_SimpleTap(itemId);
		}
	}

	public void setItemId(int _itemId){
		itemId = _itemId;
	}

	public void setListener(ItemFreeArenaInterface _listener){
		listener = _listener;
	}

	public void setStatus(string status){
		txtStatus.text = status;
	}

	public void setEmpty(){
		bg.SetSprite("empty");
		setStatus(LanguageManager.GetText("FreeArenaRoomEmpty"));
	}

	public void setWaitting(){
		bg.SetSprite("waiting");
		setStatus(LanguageManager.GetText("FreeArenaRoomWaiting"));
	}

	/// <summary>
	/// The "my" variants differ from the plain ones only in their sprite and share the same status
	/// text.
	/// </summary>
	public void setMyWaitting(){
		bg.SetSprite("my-waiting");
		setStatus(LanguageManager.GetText("FreeArenaRoomWaiting"));
	}

	public void setFighting(){
		bg.SetSprite("fighting");
		setStatus(LanguageManager.GetText("FreeArenaRoomFighting"));
	}

	public void setMyFighting(){
		bg.SetSprite("my-fighting");
		setStatus(LanguageManager.GetText("FreeArenaRoomFighting"));
	}

	/// <summary>
	/// The round states change only the sprite and leave txtStatus as it was.
	/// </summary>
	public void setFightRound(){
		bg.SetSprite("fight-round");
	}

	public void setMyFightRound(){
		bg.SetSprite("my-fight-round");
	}

	public void setRoundWin(){
		bg.SetSprite("round-win");
	}

	public void setMyRoundWin(){
		bg.SetSprite("my-round-win");
	}

	public void setRound32_loser(){
		bg.SetSprite("round-loser");
	}
}
