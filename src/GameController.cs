/*
 * Exposes the current match as static members. Most match values forward to Net.ClientState, so
 * writes here change that shared state, while the pending turns, settings and skill table live
 * only in this class.
 */
using System.Collections.Generic;

namespace GameLogic {
	/// <summary>The match being played: its data, the turns waiting to be shown and the match settings.</summary>
	public class GameController {
		public static MatchData match { get { return Net.ClientState.match; } set { Net.ClientState.match = value; } }
		public static MatchPlayer currentUser { get { return Net.ClientState.user; } }
		public static Card firstCard { get { return Net.ClientState.firstCard; } set { Net.ClientState.firstCard = value; } }
		public static int turnCount { get { return Net.ClientState.turnCount; } set { Net.ClientState.turnCount = value; } }
		/// <summary>
		/// The four turn fields start null; readers must handle that before a turn is set.
		/// </summary>
		public static TurnData playerDrawTurn;
		public static TurnData enemyDrawTurn;
		public static TurnData castTurn;
		public static TurnData battleTurn;
		public static int countCasual;
		public static bool isTutorial;
		public static int soundEffect = 1;
		public static Language language = Language.Vietnamese;
		public static string conditionInfo = string.Empty;
		public static int bossExp { get { return Net.ClientState.bossExp; } set { Net.ClientState.bossExp = value; } }
		public static int bossSilver { get { return Net.ClientState.bossSilver; } set { Net.ClientState.bossSilver = value; } }
		public static int bossSoul { get { return Net.ClientState.bossSoul; } set { Net.ClientState.bossSoul = value; } }
		public static Dictionary<int, Skill> skills = new Dictionary<int, Skill>();

		/// <summary>
		/// Looks the skill up among the card bases, so skillId must be a card base id; an unknown
		/// id gives whatever getCardBase returns.
		/// </summary>
		public static CardBase GetCardSkill(int skillId){
			return Net.ClientState.getCardBase(skillId);
		}

		public static GodInfo GetGod(int godId){
			return GodDatabase.GetGodInfoByID(godId);
		}

		public static Skill GetSkill(int skillId){
			// Unknown ids give null rather than throwing.
			return skills.GetValueOrDefault(skillId);
		}
	}
}
