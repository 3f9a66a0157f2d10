/*
 * Shows a random item icon: Start picks ID 0 or 1, since Random.Range with ints excludes the upper
 * bound, and loads that texture from the item bundle as a centred sprite.
 */
using UnityEngine;

public class ItemGame : MonoBehaviour {
    private Texture2D spriteIcon = null;
	// Use this for initialization
	void Start ()
    {
        SetItemGame(Random.Range(0, 2));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
      
    }

    public void SetItemGame(int ID)
    {
        spriteIcon = LoadAssetFromAssetBundle.Instance.bundleItem.Load("" + ID, typeof(Texture2D)) as Texture2D;
        this.GetComponent<SpriteRenderer>().sprite = Sprite.Create(spriteIcon, new Rect(0, 0, spriteIcon.width, spriteIcon.height), new Vector2(0.5f, 0.5f), 1f);
    }
}
