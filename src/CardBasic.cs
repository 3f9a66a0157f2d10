/*
 * Drives one card's on-screen display with tk2d sprites and text meshes: it fills the stat labels,
 * border and star icons from a baseCard or a GodInfo. It swaps the portrait by loading a texture
 * from an asset bundle and building a sprite collection from it at runtime. The current collection
 * is kept in _data and replaced on each load. isBaseCard records which kind of card was set last,
 * so setTextVisible toggles only the labels that kind uses.
 */
using UnityEngine;
using Net;

public class CardBasic : MonoBehaviour {
	public tk2dSprite sprite;
    public tk2dSprite boder;
    public tk2dTextMesh atk;
    public tk2dTextMesh hp;
    public tk2dTextMesh cost;
    public tk2dTextMesh level;
    public tk2dTextMesh name;
    public tk2dTextMesh turn;
    public tk2dSprite[] stars;
    Texture2D _texture;
    tk2dSpriteCollectionData _data;
    /// <summary>
    /// Set to true by setBaseCard and setInfo and to false by setGodInfo; only setTextVisible reads
    /// it.
    /// </summary>
    bool isBaseCard = true;

	// Use this for initialization
    void Start()
    {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// The texture is named by the decimal form of ID. If loading or building throws, the ID is
    /// logged and the exception does not propagate.
    /// </summary>
    public void SetAvatarGame(int ID)
    {
        try
        {
            _texture = LoadAssetFromAssetBundle.Instance.bundle.Load("" + ID, typeof(Texture2D)) as Texture2D;

            // The rect spans a 333 by 480 pixel image, and the anchor is its centre (333/2 =
            // 166.5, 480/2 = 240), so the portrait is centred on its pivot.
            Rect rect = new Rect(0, 0, 333f, 480f);
            Vector2 anchor = new Vector2(166.5f, 240f);

            // Create sprite collection
            tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.ForTk2dCamera();
            // One texture pixel maps to one world unit.
            size.pixelsPerMeter = 1.0f;

            tk2dSpriteCollectionData data = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(_texture, size, rect, anchor);
            // Each call builds a new sprite collection, so the previous one is destroyed once the
            // new one is made, or it would stay in the scene.
            if (_data != null)
            {
                Destroy (_data.gameObject);
            }
            _data = data;

            // Create sprite
            sprite.SetSprite(_data, 0);
            // Moves the generated collection object under this card's parent.
            _data.transform.parent = transform.parent;
        }
        catch (System.Exception)
        {
            Debug.Log("cardBasic : image not found - " + ID);
        }
    }

    /// <summary>
    /// The border follows type: 0 or 1 gives nhan2, 2 gives yeu2, 3 gives huyet2, and 4 or more
    /// gives ner2. A negative type leaves the border unchanged.
    /// </summary>
    public void setBaseCard(baseCard baseCard)
    {
        isBaseCard = true;
        name.text = baseCard.getName();
        atk.text = "AT " + baseCard.atk.ToString();
        hp.text = "HP " + baseCard.hp.ToString();
        turn.text = baseCard.turnCoolDown.ToString();
        level.text = "" + baseCard.level;
        cost.text = baseCard.cost.ToString();

        if (baseCard.type == 0 || baseCard.type == 1)
            boder.SetSprite("nhan2");
        else if (baseCard.type == 2)
            boder.SetSprite("yeu2");
        else if (baseCard.type == 3)
            boder.SetSprite("huyet2");
        else if (baseCard.type >= 4)
            boder.SetSprite("ner2");
        setStar(baseCard.star);
    }


    /// <summary>
    /// Does the same as setBaseCard but also enlarges the border. This 1.4 scale persists until
    /// setGodInfo resets it to 1.
    /// </summary>
    public void setInfo(baseCard baseCard)
    {
        isBaseCard = true;
        name.text = baseCard.getName();
        atk.text = "AT " + baseCard.atk.ToString();
        hp.text = "HP " + baseCard.hp.ToString();
        turn.text = baseCard.turnCoolDown.ToString();
        level.text = baseCard.level.ToString();
        cost.text = baseCard.cost.ToString();

        if (baseCard.type == 0 || baseCard.type == 1)
            boder.SetSprite("nhan2");
        else if (baseCard.type == 2)
            boder.SetSprite("yeu2");
        else if (baseCard.type == 3)
            boder.SetSprite("huyet2");
        else if (baseCard.type >= 4)
            boder.SetSprite("ner2");
        boder.scale = new Vector3(1.4f, 1.4f, 1f);
        setStar(baseCard.star);
    }

    public void setGodInfo(GodInfo god)
    {
        Debug.Log("set god info " + god.avatarID);
        isBaseCard = false;
        // The old portrait collection is destroyed before a new one replaces _data.
        if (_data != null)
        {
            Destroy (_data.gameObject);
        }

        boder.SetSprite("god0");
        boder.scale = new Vector3(1, 1, 1);
        name.text = god.getName();
        // The god texture key is avatarID followed by "3", so avatarID 12 gives "123". Unlike
        // SetAvatarGame, a failure here is not caught.
        _texture = LoadAssetFromAssetBundle.Instance.bundleGod.Load(god.avatarID + "3", typeof(Texture2D)) as Texture2D;

        Rect rect = new Rect(0, 0, 333f, 480f);
        Vector2 anchor = new Vector2(166.5f, 240f);

        // Create sprite collection
        tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.ForTk2dCamera();
        size.pixelsPerMeter = 1.0f;

        _data = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(_texture, size, rect, anchor);

        // Create sprite
        sprite.SetSprite(_data, 0);
        _data.transform.parent = transform.parent;

        level.text = "1";
        setStar(god.star);

        // These four labels stay hidden after the base-card setters run, because those setters
        // never reactivate them.
        atk.gameObject.SetActive(false);
        hp.gameObject.SetActive(false);
        turn.gameObject.SetActive(false);
        cost.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clamps star to 5, hides every star, then shows the first nstar. For example, 7 shows 5 stars
    /// and 0 or a negative value shows none. stars needs at least min(star, 5) entries.
    /// </summary>
    public void setStar(int star)
    {
        int nstar = star;
        if (nstar > 5)
        {
            nstar = 5;
        }

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < nstar; i++)
        {
            stars[i].gameObject.SetActive(true);
        }
    }

    public void setTextVisible(bool visible)
    {
        if (isBaseCard)
        {
            name.gameObject.SetActive(visible);
            atk.gameObject.SetActive(visible);
            hp.gameObject.SetActive(visible);
            turn.gameObject.SetActive(visible);
            level.gameObject.SetActive(visible);
            cost.gameObject.SetActive(visible);
        }
        else
        {
            name.gameObject.SetActive(visible);
            level.gameObject.SetActive(visible);
        }
    }
}
