using UnityEngine;

/// <summary>A skill's effect shown over a card or a player; SetSkillGame tells how long it plays.</summary>
public class SkillGame : MonoBehaviour {
	public int ID;
	public int godEffectCount;
	public tk2dTextMesh valueLabel;
	public float playTime = 0.5f;

	public float SetSkillGame(int skillId, bool _loop, string value){
		ID = skillId;
		valueLabel.text = value;
		return playTime;
	}

	public float SetSkillGame(int skillId, bool _loop, string value, bool godEffect){
		if (godEffect)
		{
			godEffectCount = 1;
		}
		return SetSkillGame(skillId, _loop, value);
	}
}
