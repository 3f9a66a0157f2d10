/*
 * Keeps a single log panel across scene loads by destroying any later duplicate, and on each GUI
 * pass draws the public text inside a fixed 300 by 400 box.
 */
using UnityEngine;

public class Log : MonoBehaviour {

	private static Log instance;
	
	public string text = string.Empty;
	
	public static Log Instance {
		get 
		{
			return instance;
		}
	}
	
	private void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnGUI()
	{
		GUI.Box(new Rect(10f, 10f, 300f, 400f), "Log");
		GUI.Label(new Rect(10f, 10f, 300f, 400f), text);
	}

}
