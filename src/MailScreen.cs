using UnityEngine;

/// <summary>The mail screen.</summary>
public class MailScreen : MonoBehaviour {
	static MailScreen instance;
	public static MailScreen Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part B2

	//@part C
}
