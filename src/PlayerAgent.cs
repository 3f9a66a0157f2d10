using A;

/// <summary>The match requests.</summary>
public class PlayerAgent {
	public static void SendAttack(int[] cardIndexs){
		AppController.send(new el(103, cardIndexs));
	}

	public static void SendAuto(){
		AppController.send(new el(109));
	}

	public static void UpdateTutorial(int tutorialLevel){
		AppController.send(new el(1036, tutorialLevel));
	}
}
