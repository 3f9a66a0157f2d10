using UnityEngine;

/// <summary>The login screen: the account fields and how the next login goes.</summary>
public class LoginScreen : MonoBehaviour {
	static LoginScreen instance;
	public static LoginScreen Instance { get { return instance; } }

	/// <summary>0: log in with the fields; 1: the version check first; 2: log in again with the saved account.</summary>
	public static int loginSeq;

	public tk2dUITextInput usernameLabel;
	public tk2dUITextInput passwordLabel;

	void Awake(){
		instance = this;
	}

	//@part A

	//@part C
}
