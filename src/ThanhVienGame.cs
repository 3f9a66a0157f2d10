/*
 * Both overloads activate the slot before writing the name and the level as text, so a member and
 * an applicant look the same.
 */
using UnityEngine;

/// <summary>One clan member slot: the member's name and level.</summary>
public class ThanhVienGame : MonoBehaviour {
	public tk2dTextMesh nameLabel;
	public tk2dTextMesh levelLabel;

	public void SetThanhVien(ClanMember member){
		gameObject.SetActive(true);
		nameLabel.text = member.name;
		levelLabel.text = "" + member.level;
	}

	public void SetThanhVien(ClanApplicant applicant){
		gameObject.SetActive(true);
		nameLabel.text = applicant.name;
		levelLabel.text = "" + applicant.level;
	}
}
