/*
 * Static match senders: attack card indexes go in packet 103, auto in 109, tutorial level in 1036.
 */
using Net;

/// <summary>The match requests.</summary>
public class PlayerAgent {
	public static void SendAttack(int[] cardIndexs){
		AppController.send(new Packet(103, cardIndexs));
	}

	public static void SendAuto(){
		AppController.send(new Packet(109));
	}

	public static void UpdateTutorial(int tutorialLevel){
		AppController.send(new Packet(1036, tutorialLevel));
	}
}
