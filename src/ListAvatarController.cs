/*
 * Lays out avatar tiles made from avatarPrefab across three row transforms, in pages of 12, and
 * keeps track of the avatar the player chose. Paging moves all three rows together with iTween
 * over 0.2 seconds, while pageAvatar counts the page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The avatar list in three rows, paged 12 at a time; type 1 lets the player choose one.</summary>
public class ListAvatarController : MonoBehaviour {
	public Transform listAvatar1Transform;
	public Transform listAvatar2Transform;
	public Transform listAvatar3Transform;
	public List<int> listCardId = new List<int>();
	public int pageAvatar;
	public int type;
	public DragAvatar choice { get; private set; }
	public DragAvatar avatarPrefab;

	/// <summary>Shows the avatars, four a row in the three rows, a page of 12 every 720 units.</summary>
	public void ShowAvatars(List<int> ids){
		listCardId = ids;
		Transform[] rows = { listAvatar1Transform, listAvatar2Transform, listAvatar3Transform };
		for(int i = 0; i < ids.Count; i++){
			DragAvatar avatar = (DragAvatar)Instantiate(avatarPrefab);
			// i % 12 / 4 picks the row: for i = 17, 17 % 12 = 5 and 5 / 4 = 1, which is the second
			// row.
			avatar.transform.parent = rows[i % 12 / 4];
			// x is the page offset plus the column: i = 17 gives 1 * 720 + 1 * 180 = 900.
			avatar.transform.localPosition = new Vector3(i / 12 * 720 + i % 4 * 180, 0, 0);
			avatar.gameObject.SetActive(true);
			avatar.SetAvatar(ids[i], this);
		}
	}

	public void ChoiceAvatar(DragAvatar avatar){
		// The old frame is hidden only when another avatar is chosen; on the first choice there is
		// none to hide.
		if (choice != null && choice != avatar)
		{
			choice.khungChoice.SetActive(false);
		}
		choice = avatar;
	}

	public IEnumerator NextPage(float x1, float x2, float x3){
		// pageAvatar has no bounds here; the caller passes the x each row should move to.
		pageAvatar++;
		yield return StartCoroutine(HoldPage(x1, x2, x3));
	}

	public IEnumerator PrePage(float x1, float x2, float x3){
		pageAvatar--;
		yield return StartCoroutine(HoldPage(x1, x2, x3));
	}

	public IEnumerator HoldPage(float x1, float x2, float x3){
		iTween.MoveTo(listAvatar1Transform.gameObject, iTween.Hash("x", x1, "time", 0.2f));
		iTween.MoveTo(listAvatar2Transform.gameObject, iTween.Hash("x", x2, "time", 0.2f));
		iTween.MoveTo(listAvatar3Transform.gameObject, iTween.Hash("x", x3, "time", 0.2f));
		// The wait matches the tween time, so a caller yielding on NextPage or PrePage resumes
		// once the rows have arrived.
		yield return new WaitForSeconds(0.2f);
	}
}
