/*
 * Sets up one tappable campaign entry from a Campaign, a CampaignRua or a dungeon index. It crops
 * the entry's avatar from the asset bundle, marks earned stars and sizes the name bar to the
 * label. A simple tap on this object calls GoToMatch, which hands the stored data to
 * CampaignScreen. Entries set as not playable get the gray material and ignore taps.
 */
using UnityEngine;

public class CampaignGame : MonoBehaviour 
{
	public tk2dSprite[] stars;
	public tk2dTextMesh nameLabel;
	public tk2dSprite khung;
	public tk2dSlicedSprite bar;
	
	Campaign campaign;
	CampaignRua campaignRua;
	int dungeonID;
	
	Texture2D texture;
	public Renderer avatar;
	public Material grayMaterial;
	
	bool canPlayMatch;
	bool canExploreMatch;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	public void SetCampaign(Campaign _campaign, bool _canPlayMatch ,bool _canExploreMatch, int ID)   
	{
		campaign = _campaign;
		canPlayMatch = _canPlayMatch;
		canExploreMatch = _canExploreMatch;
		
		gameObject.name = campaign.Level +"";
		
		if (!canPlayMatch)
		{
			avatar.material = grayMaterial;
		}

		texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ ID, typeof(Texture2D)) as Texture2D;
		
		ItemData item = DataGameLogic.Instance.GetItemByItemID(ID);
		
		// If the texture or the item is missing, item 161 is used for both, so the crop below
		// still has an item.
		if (texture == null || item == null)
		{
			ID = 161;
			texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ ID, typeof(Texture2D)) as Texture2D;
			item = DataGameLogic.Instance.GetItemByItemID(ID);
		}
		// The copy keeps the texture and crop changes on this entry alone. After the gray swap
		// above, it copies grayMaterial.
		avatar.material = new Material(avatar.material);
		avatar.material.mainTexture = texture;
		avatar.material.mainTextureScale = new Vector2(item.textureWidth/100f , item.textureHeight/100f);
		// Item values are percentages. The y offset converts a top-based position to bottom-based
		// UVs, so y_axis 10 with height 30 gives 0.6.
		avatar.material.mainTextureOffset = new Vector2(item.x_axis/100f, (100 - item.y_axis - item.textureHeight)/100f);
		
		for (int i = 0 ; i < campaign.NumberOfStars ; i++)
		{
			stars[i].SetSprite("sao");
		}
		
		nameLabel.text = campaign.VietnameseName + "." + campaign.NameInChapter; 
		// The bar is 10 units per character at a fixed height of 38, so a 12-character name gives
		// 120.
		bar.dimensions = new Vector2(nameLabel.text.Length*10, 38);
	}
	
	public void SetCampaignRua(CampaignRua _campaignRua, bool _canPlayMatch, int ID)   
	{
		campaignRua = _campaignRua;
		canPlayMatch = _canPlayMatch;
		
		gameObject.name = campaignRua.Level +"";
		
		if (!canPlayMatch)
		{
			avatar.material = grayMaterial;
		}

		texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ ID, typeof(Texture2D)) as Texture2D;
		ItemData item = DataGameLogic.Instance.GetItemByItemID(ID);
		
		if (texture == null || item == null)
		{
			ID = 161;
			texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ ID, typeof(Texture2D)) as Texture2D;
			item = DataGameLogic.Instance.GetItemByItemID(ID);
		}
		avatar.material = new Material(avatar.material);
		avatar.material.mainTexture = texture;
		avatar.material.mainTextureScale = new Vector2(item.textureWidth/100f , item.textureHeight/100f);
		avatar.material.mainTextureOffset = new Vector2(item.x_axis/100f, (100 - item.y_axis - item.textureHeight)/100f);
		
		for (int i = 0 ; i < campaignRua.NumberOfStars ; i++)
		{
			stars[i].SetSprite("sao");
		}
		
		nameLabel.text = campaignRua.Name;
		bar.dimensions = new Vector2(nameLabel.text.Length*10, 38);
	}
	
	public void SetCampaignDungeon(string name, int ID)   
	{
		canPlayMatch = true;
		dungeonID = ID;
		gameObject.name = ID + "";
	
		// The avatar item comes from CampaignScreen's list, indexed by the dungeon ID.
		int itemID = CampaignScreen.listCampaignDungeonAvatarIDs[ID];
			
		texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ itemID, typeof(Texture2D)) as Texture2D;
		
		ItemData item = DataGameLogic.Instance.GetItemByItemID(itemID);
		
		if (texture == null || item == null)
		{
			itemID = 161;
			texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ itemID, typeof(Texture2D)) as Texture2D;
			item = DataGameLogic.Instance.GetItemByItemID(itemID);
		}
		avatar.material = new Material(avatar.material);
		avatar.material.mainTexture = texture;
		avatar.material.mainTextureScale = new Vector2(item.textureWidth/100f , item.textureHeight/100f);
		avatar.material.mainTextureOffset = new Vector2(item.x_axis/100f, (100 - item.y_axis - item.textureHeight)/100f);
		
		// Dungeon entries hide the first three star sprites.
		for (int i = 0 ; i < 3 ; i++)
		{
			stars[i].gameObject.SetActive(false);
		}
		
		nameLabel.text = name;
		bar.dimensions = new Vector2(nameLabel.text.Length*10, 38);
	}
	
	public void GoToMatch()
	{
		
		if (!canPlayMatch)
			return;
		
		// campaign is checked first, so it wins over campaignRua if both were set. With neither
		// set, the entry opens as a dungeon.
		if (campaign != null)
			CampaignScreen.Instance.GoToCampaign(campaign, canExploreMatch, avatar.gameObject);
		else if (campaignRua != null)
			CampaignScreen.Instance.GoToCampaignRua(campaignRua, avatar.gameObject);
		else
			CampaignScreen.Instance.GoToCampaignDungeon(dungeonID);
		
	}
	
	#region Easy Touch Methods
	/// <summary>
	/// OnDestroy also unsubscribes. Removing a handler that is not attached leaves the event
	/// unchanged.
	/// </summary>
	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	#endregion
	void OnDisable()
	{

		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	void OnDestroy()
	{
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	void On_SimpleTap (Gesture gesture)
	{
		// Every subscribed entry receives every tap, so only a tap that picks this object acts.
		if(gesture.pickObject == gameObject)
		{
			GoToMatch();
		}
	}
}
