/*
 * Shows one god either as a full card (name, level, stars, large art) or as a compact icon slot,
 * and reacts to taps depending on which screen is current. SetDeckGod or SetDeckGodIcon fills
 * deckGod and the sprite before taps or colour changes can use them. A tap opens a GodView in icon
 * mode, or on the upgrade screen asks UpgradeItemScreen to undo whichever choice slot holds this
 * object. SetColorGray and SetColorNormal swap the art material and the frame sprite.
 */
using UnityEngine;

public class GodGame : MonoBehaviour
{
    public GodDeck deckGod;
    public tk2dTextMesh nameLabel;
    public tk2dTextMesh levelLabel;
    public GameObject[] stars;
    public SpriteRenderer open;
    private Material originMaterial;
    public Material grayMaterial;
    public tk2dSprite khung;
    public GodView godViewPrefab;
    private Texture2D spriteBg1 = null;
    private bool isIcon = false;
    public bool isGray = false;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        //Dang ky nhan su kien
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }

    /// <summary>
    /// Unsubscribing on both disable and destroy keeps a hidden or removed object from receiving
    /// taps; OnDisable reuses OnDestroy for this.
    /// </summary>
    void OnDisable()
    {
        //Huy dang ky nhan su kien
        OnDestroy();
    }

    void OnDestroy()
    {
        //Huy dang ky nhan su kien
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    void On_SimpleTap(Gesture gesture)
    {
        if (gesture.pickObject == this.gameObject)
        {
            // Icons open a detail view except on the deck-editing screen; non-icon cards only
            // react on the upgrade screen.
            if (isIcon)
            {
                if (!LockScene.currentScreen.Equals("EditDeckScreen"))
                {
                    ShowGod();
                }
            }
            else if (LockScene.currentScreen.Equals("UpgradeItemScreen"))
            {
                if (this == UpgradeItemScreen.Instance.godChoice1)
                {
                    UpgradeItemScreen.Instance.UndoChoiceGod1();
                }
                else if (this == UpgradeItemScreen.Instance.godChoice2)
                {
                    UpgradeItemScreen.Instance.UndoChoiceGod2();
                }
                else if (this == UpgradeItemScreen.Instance.godChoice3)
                {
                    UpgradeItemScreen.Instance.UndoChoiceGod3();
                }
            }

        }
    }

    public void SetDeckGod(God _god)
    {
        // A bare God is shown as a level-0 icon.
        GodDeck deck = new GodDeck();
        deck.level = 0;
        deck.godId = _god.id;
        SetDeckGodIcon(deck);
    }

    public void SetDeckGod(GodDeck _deckGod)
    {
        isIcon = false;
        deckGod = _deckGod;
        God god = GodDatabase.GetGodInfoByID(deckGod.godId);
        nameLabel.text = god.Name();
        levelLabel.text = deckGod.level + "";
        for (int i = 0; i < god.number_star; i++)
        {
            stars[i].SetActive(true);
        }
        // The full card uses the art keyed godId + "3", while the icon uses godId + "1"; the
        // sprite pivot is centred with one pixel per world unit.
        spriteBg1 = LoadAssetFromAssetBundle.Instance.bundleGod.Load(deckGod.godId + "3", typeof(Texture2D)) as Texture2D;
        open.sprite = Sprite.Create(spriteBg1, new Rect(0, 0, spriteBg1.width, spriteBg1.height), new Vector2(0.5f, 0.5f), 1f);
        // The material in use now is kept so SetColorNormal can put it back after SetColorGray.
        originMaterial = open.GetComponent<Renderer>().material;
    }

    public void SetDeckGodIcon(GodDeck _deckGod)
    {
        isIcon = true;
        deckGod = _deckGod;
        nameLabel.gameObject.SetActive(false);
        levelLabel.gameObject.SetActive(false);
        khung.transform.localPosition = new Vector3(0, 0, 0.5f);
        khung.SetSprite("god slot");
        khung.transform.localScale = new Vector3(0.88f, 0.88f, 1);
        spriteBg1 = LoadAssetFromAssetBundle.Instance.bundleGod.Load(deckGod.godId + "1", typeof(Texture2D)) as Texture2D;
        open.sprite = Sprite.Create(spriteBg1, new Rect(0, 0, spriteBg1.width, spriteBg1.height), new Vector2(0.5f, 0.5f), 1f);
        open.transform.localScale = new Vector3(0.93f, 0.93f, 1);
        // Sets the tap collider to 65 by 65 for the icon layout.
        this.GetComponent<BoxCollider>().size = new Vector3(65, 65, 1);
    }

    public void SetColorGray()
    {
        open.GetComponent<Renderer>().material = grayMaterial;
        isGray = true;
        // On the war screen the frame is hidden entirely instead of being swapped to the disabled
        // frame.
        if (LockScene.currentScreen.Equals("WarScreen"))
        {
            khung.gameObject.SetActive(false);
        }
        else
        {
            khung.SetSprite("god0 dis");
        }
    }

    public void SetColorNormal()
    {
        open.GetComponent<Renderer>().material = originMaterial;
        isGray = false;
        khung.SetSprite("god0");
    }
    public void ShowGod()
    {
        // Spawns a new detail view at a fixed world position; GodView's own Awake destroys any
        // view already open.
        GodView godView = Instantiate(godViewPrefab, new Vector3(-190, 11, 90), Quaternion.identity) as GodView;
        godView.SetGodView(deckGod.godId, deckGod.level);
    }

}
