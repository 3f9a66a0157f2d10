using UnityEngine;

/// <summary>The arena popup of the player's own fight: the two fighters, then the win or the loss.</summary>
public class PopUpShowMatch : MonoBehaviour {
	public tk2dTextMesh txtName1;
	public tk2dTextMesh txtName2;
	public tk2dTextMesh txtResult;

	public void setFightting(string heroName1, string heroName2){
		txtName1.text = heroName1;
		txtName2.text = heroName2;
		txtResult.text = LanguageManager.GetText("FreeArenaFighting");
	}

	/// <summary>myNameFirst: the player's hero is the first fighter of the match, shown on the left.</summary>
	public void setFightting(string myName, string otherName, bool myNameFirst){
		if(myNameFirst){
			setFightting(myName, otherName);
		} else {
			setFightting(otherName, myName);
		}
	}

	public void setWin(){
		txtResult.text = LanguageManager.GetText("FreeArenaWin");
	}

	public void setLose(){
		txtResult.text = LanguageManager.GetText("FreeArenaLose");
	}
}
