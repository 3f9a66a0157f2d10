using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class PacketController {
	//@part A
	public static void Query_Energy_Update(){
		AppController.send(new el(60));
	}

	public static void Event_Share_Action(int cardId, int type){
		AppController.send(new el(1033, cardId, type));
	}

	public static void Event_Share_AddMission(int cardId){
		AppController.send(new el(1034, cardId));
	}

	//@part B2
}
