/// <summary>
/// One step of a turn's battle. The acting side is userId; index is its table card, or -1 for its god
/// (skillId then names the god). targetUserId and targetIndex name the card hit or healed, or its
/// player when targetIndex is -1. A positive value is damage, a negative one healing. Skill 5 is a
/// plain attack.
/// </summary>
public class BattleData {
	public int userId;
	public int index;
	public int skillId;
	public int targetUserId;
	public int targetIndex;
	public int value;
}
