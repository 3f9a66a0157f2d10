using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A;

public class CardView : MonoBehaviour {
	static CardView instance;
	public static CardView Instance { get { return instance; } }

	void Awake(){
		instance = this;
	}

	//@part A
	public A.bq card;
	public bool showLock;
	public int atAdd;
	public int hpAdd;
	public int raceAttAdd;
	public int raceHpAdd;
	public tk2dTextMesh atLabel;
	public tk2dTextMesh hpLabel;
	public GameObject lockObject;

	public void SetCardView(A.bq _card, bool _showLock){
		SetCardView(_card, 0, 0, 0, 0, _showLock);
	}

	public void SetCardView(A.bq _card, int _atAdd, int _hpAdd, int _raceAttAdd, int _raceHpAdd, bool _showLock){
		card = _card;
		atAdd = _atAdd;
		hpAdd = _hpAdd;
		raceAttAdd = _raceAttAdd;
		raceHpAdd = _raceHpAdd;
		showLock = _showLock;
		atLabel.text = "AT " + (card.dxn + atAdd);
		hpLabel.text = "HP " + (card.dxo + hpAdd);
		lockObject.SetActive(showLock);
	}

	//@part C
}
