using System.Collections.Generic;

namespace GameLogic {
	/// <summary>The match being played: its data, the turns waiting to be shown and the match settings.</summary>
	public class GameController {
		public static MatchData match { get { return A.k.yx; } set { A.k.yx = value; } }
		public static MatchPlayer currentUser { get { return A.k.yu; } }
		public static Card firstCard { get { return A.k.yy; } set { A.k.yy = value; } }
		public static int turnCount { get { return A.k.yz; } set { A.k.yz = value; } }
		public static TurnData playerDrawTurn;
		public static TurnData enemyDrawTurn;
		public static TurnData castTurn;
		public static TurnData battleTurn;
		public static int countCasual;
		public static bool isTutorial;
		public static int soundEffect = 1;
		public static Language language = Language.Vietnamese;
		public static string conditionInfo = string.Empty;
		public static int bossExp { get { return A.k.aai; } set { A.k.aai = value; } }
		public static int bossSilver { get { return A.k.aaj; } set { A.k.aaj = value; } }
		public static int bossSoul { get { return A.k.aak; } set { A.k.aak = value; } }
		public static Dictionary<int, Skill> skills = new Dictionary<int, Skill>();

		public static CardSkill GetCardSkill(int skillId){
			return A.k.imn(skillId);
		}

		public static GodInfo GetGod(int godId){
			return GodDatabase.GetGodInfoByID(godId);
		}

		public static Skill GetSkill(int skillId){
			return skills.GetValueOrDefault(skillId);
		}
	}
}
