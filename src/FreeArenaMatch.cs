/*
 * Sends a replay request when this object is tapped. The stored match text is split at its last
 * spaces: the last word is parsed as an int type and the word before it becomes the code. The
 * handler is subscribed on enable and removed on disable and on destroy.
 */
using UnityEngine;

public class FreeArenaMatch : MonoBehaviour
{
	public string match;
	private void OnEnable()
	{
		EasyTouch.On_SimpleTap += OnSimpleTapHandler;
	}
	private void OnDisable()
	{
		unSubscribe();
	}
	void OnDestroy()
	{
		unSubscribe();
	}
	
	private void unSubscribe()
	{
		EasyTouch.On_SimpleTap -= OnSimpleTapHandler;
	}
	private void OnSimpleTapHandler(Gesture _gesture)
	{
		if(_gesture.pickObject == gameObject){


			string match = string.Copy (this.match) ; 
			string matchType = getType (match) ; 
			// Example: "ABC 2" gives type "2", then is cut to "ABC" and gives code "ABC". Text
			// with no space serves whole as both type and code.
			if(match.LastIndexOf(" ") > 0)
			{
				match = match.Substring(0 , match.LastIndexOf(" "));
			}
			string matchCode = getMatchCode (match) ;

			Debug.Log (string.Format ("matchType :{0} matchcode :{1}" , matchType , matchCode));
			MessageHandler.Free_Arena_New_Replay_Send (int.Parse (matchType) , matchCode) ; 
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setMatch(string _match){
		this.match = _match;
	}
	public string getType(string _match){
		
		string matchType =  _match.Substring(_match.LastIndexOf(" ")+1 , _match.Length - _match.LastIndexOf(" ") - 1);
		Debug.Log(string.Format ("matchType :{0} Length: {1}" , matchType , matchType.Length));
		return matchType ; 
	}
	public string getMatchCode(string _match){
		string matchCode = _match.Substring(_match.LastIndexOf(" ")+1 , _match.Length - _match.LastIndexOf(" ") - 1);
		Debug.Log(string.Format ("matchCode :{0} Length: {1}" , matchCode , matchCode.Length));

		return matchCode  ; 
	}
}
