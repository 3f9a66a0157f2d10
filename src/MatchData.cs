using System;
using System.Collections.Generic;

/// <summary>A whole match: its players, their god decks, the turns and the winner.</summary>
public class MatchData {
	public int type;
	public MatchPlayer player1;
	public MatchPlayer player2;
	public GodDeck[] deckGodPlayer1 = new GodDeck[0];
	public GodDeck[] deckGodPlayer2 = new GodDeck[0];
	public List<TurnData> listTurns = new List<TurnData>();
	public int winnerId;
}
