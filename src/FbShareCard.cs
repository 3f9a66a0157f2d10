/*
 * Builds a share panel for one card. setCard or setShareNormal loads the card art from an asset
 * bundle, crops a region into a runtime tk2d sprite collection, scales it to width by height and
 * fills the texts. fbShare copies the typed message to SGNSDK and sends the share request with a
 * mode flag. Like close, it then resets LockScene.indexCardShare, empties the static lshareCards
 * list and destroys the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FbShareCard : MonoBehaviour
{
	public tk2dTextMesh fbDes1;

	public tk2dTextMesh title;

	public tk2dTextMesh textDes2;

	public tk2dUITextInput textInput;

	public tk2dSprite card;

	/// <summary>
	/// Collection generated from the card texture and parented to this panel, so it is destroyed
	/// along with the panel.
	/// </summary>
	private tk2dSpriteCollectionData newCol;

	private Texture2D texture2d;

	public int baseCardId;

	public int cardId;

	private bool isGod;

	public tk2dSprite[] stars;

	/// <summary>
	/// Display size the cropped art is scaled to, in units.
	/// </summary>
	public float width = 95f;

	public float height = 95f;

	/// <summary>
	/// Set only by setShareNormal; it selects flag 0 and no mission request in fbShare.
	/// </summary>
	private bool isShareNormal;

	public static List<Card> lshareCards = new List<Card>();

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void fbShare()
	{
		SGNSDK.Instance.sharePhotoMessage = this.textInput.Text;
		if (this.isShareNormal)
		{
			LockScene.Instance.gameObject.SetActive(true);
			// A normal share sends flag 0; the other path sends 1 and also sends a mission
			// request.
			PacketController.Event_Share_Action(this.cardId, 0);
			LockScene.indexCardShare = 0;
			FbShareCard.lshareCards.Clear();
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			LockScene.Instance.gameObject.SetActive(true);
			PacketController.Event_Share_Action(this.cardId, 1);
			PacketController.Event_Share_AddMission(this.cardId);
			LockScene.indexCardShare = 0;
			FbShareCard.lshareCards.Clear();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
		LockScene.indexCardShare = 0;
		FbShareCard.lshareCards.Clear();
	}

	public void setCard(int _cardId, int _baseCardId, bool _isGod)
	{
		this.baseCardId = _baseCardId;
		this.cardId = _cardId;
		this.isGod = _isGod;
		// A reused panel destroys its previous collection before a new one is generated.
		if (this.newCol != null)
		{
			UnityEngine.Object.Destroy(this.newCol.gameObject);
		}
		Rect rect = new Rect(0f, 0f, 0f, 0f);
		Vector2 pivotUnits = new Vector2(0f, 0f);
		if (!this.isGod)
		{
			CardBase cardData = TempData.getCard(this.baseCardId);
			this.updateStar(cardData.star);
			// The asset name is the card id as text, so baseCardId 12 loads "12", while a god card
			// with that id loads "123" from bundleGod.
			this.texture2d = (LoadAssetFromAssetBundle.Instance.bundle.Load(string.Empty + this.baseCardId, typeof(Texture2D)) as Texture2D);
			// The card's stored rect is multiplied by 3.33 horizontally and 4.8 vertically before
			// cropping; for example, rectWidth 30 becomes 99.9.
			float rectX = cardData.rectX * 3.33f;
			float rectY = cardData.rectY * 4.8f;
			float rectWidth = cardData.rectWidth * 3.33f;
			float rectHeight = cardData.rectHeight * 4.8f;
			rect = new Rect(rectX, rectY, rectWidth, rectHeight);
			pivotUnits = new Vector2(rectWidth * 0.5f, rectHeight * 0.5f);
			this.fbDes1.text = LanguageManager.GetText("shareFbDes1") + " " + LanguageManager.GetText("bai") + " ^CFF0000FF" + TempData.getCard(this.baseCardId).getName();
		}
		else
		{
			GodCardData godCardData = TempData.getGodCard(this.baseCardId);
			this.updateStar(godCardData.star);
			this.texture2d = (LoadAssetFromAssetBundle.Instance.bundleGod.Load(string.Empty + this.baseCardId + "3", typeof(Texture2D)) as Texture2D);
			// God art is cropped from the texture's own size: for a 512 by 512 texture the rect is
			// (128, 51.2, 256, 261.12).
			rect = new Rect(this.texture2d.width * 0.25f, this.texture2d.height * 0.1f, this.texture2d.width * 0.5f, this.texture2d.width * 0.51f);
			pivotUnits = new Vector2(rect.width * 0.5f, rect.height * 0.5f);
			this.fbDes1.text = LanguageManager.GetText("shareFbDes1") + " " + LanguageManager.GetText("baithan") + " ^CFF0000FF" + TempData.getGodCard(this.baseCardId).name;
		}
		tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.ForTk2dCamera();
		// With one pixel per unit the sprite is as large as the rect, so the scale below shows it
		// at width by height; a rect 190 wide gets an x scale of 0.5.
		size.pixelsPerMeter = 1f;
		this.newCol = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(this.texture2d, size, rect, pivotUnits);
		this.card.SetSprite(this.newCol, 0);
		this.newCol.transform.parent = base.transform;
		this.card.scale = new Vector3(this.width / rect.width, this.height / rect.height, 1f);
	}

	public void updateStar(int star)
	{
		// Each star is switched on or off, so a reused panel shows none from the card before.
		for (int i = 0; i < this.stars.Length; i++)
		{
			this.stars[i].gameObject.SetActive(i < star);
		}
	}

	public void setShareNormal(int cardId, int baseCardId)
	{
		this.baseCardId = baseCardId;
		this.cardId = cardId;
		this.isGod = false;
		this.isShareNormal = true;
		CardBase cardData = TempData.getCard(baseCardId);
		this.updateStar(cardData.star);
		this.texture2d = (LoadAssetFromAssetBundle.Instance.bundle.Load(string.Empty + baseCardId, typeof(Texture2D)) as Texture2D);
		float rectX = cardData.rectX * 3.33f;
		float rectY = cardData.rectY * 4.8f;
		float rectWidth = cardData.rectWidth * 3.33f;
		float rectHeight = cardData.rectHeight * 4.8f;
		Rect rect = new Rect(rectX, rectY, rectWidth, rectHeight);
		Vector2 pivotUnits = new Vector2(rectWidth * 0.5f, rectHeight * 0.5f);
		tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.ForTk2dCamera();
		size.pixelsPerMeter = 1f;
		this.newCol = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(this.texture2d, size, rect, pivotUnits);
		this.card.SetSprite(this.newCol, 0);
		this.newCol.transform.parent = base.transform;
		this.card.scale = new Vector3(this.width / rect.width, this.height / rect.height, 1f);
		this.title.text = "Share bài Facebook";
		this.fbDes1.text = "Bạn đang sở hữu " + LanguageManager.GetText("bai") + " ^CFF0000FF" + TempData.getCard(baseCardId).getName();
		this.textDes2.text = "Bạn có muốn chia sẻ thẻ bài này lên Facebook không?";
	}
}
