/*
 * Builds a one-sprite tk2d collection at runtime from an avatar texture and shows it on this
 * object's tk2dSprite, sized to width by height. Each call first destroys the collection made by
 * the previous call.
 */
using UnityEngine;

public class AvatarGame : MonoBehaviour {
	
	Texture2D texture;
	tk2dSpriteCollectionData spriteCollection;
	public float width = 156;
	public float height = 156;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SetAvatarGame(int ID)
	{
		if (spriteCollection != null)
		{
			Destroy(spriteCollection.gameObject);
		}
		
		Rect region;
		// A negative ID picks a default avatar from Resources by its absolute value, so -3 loads
		// DefaultAvatar/3 with a fixed region.
		if (ID < 0)
		{
			texture = Resources.Load("DefaultAvatar/"+ -ID, typeof(Texture2D)) as Texture2D;	
			region = new Rect(0, 0, 105f, 106.4f);
		}
		else
		{
			ItemData item = DataGameLogic.Instance.GetItemByItemID(ID);
			if(item == null)
			{
				item = DataGameLogic.Instance.GetItemByItemID(24);//default man
			}
			texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ item.itemID, typeof(Texture2D)) as Texture2D;	
			if (texture == null)
			{
				item = DataGameLogic.Instance.GetItemByItemID(24);//default man
				texture = LoadAssetFromAssetBundle.Instance.bundle.Load(""+ item.itemID, typeof(Texture2D)) as Texture2D;
			}
			// Item coordinates are scaled by 3.33 across and 4.8 down to give the pixel region in
			// the bundle texture.
			region = new Rect(item.x_axis * 3.33f,
							item.y_axis * 4.8f,
							item.textureWidth * 3.33f,
							item.textureHeight * 4.8f);
		}
		
		Vector2 anchor = new Vector2(region.width * 0.5f, region.height * 0.5f);
		
		tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.ForTk2dCamera();
		
		size.pixelsPerMeter = 1;
	
		spriteCollection = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(texture,
																			size, 
																			region, 
																			anchor);
		
		spriteCollection.transform.parent = transform;
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		sprite.SetSprite(spriteCollection, 0);
		// For example, a 105-wide region at width 156 gives an x scale of about 1.49.
		sprite.scale = new Vector3(width / region.width, height / region.height, 1);
	
	}
}
