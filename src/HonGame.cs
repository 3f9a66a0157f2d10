/*
 * Shows one tower recruit entry (avatar, stars, recruit count, level, name) and turns touch
 * gestures on it into calls to a HonGameInterface listener. Drags are forwarded as horizontal
 * distances from where the object stood when the drag began, and are ignored while AssassinScreen
 * reports scrolling. Taps mark the entry as chosen and report its ID, and double taps hand back
 * the TowerRecruit; setDaNhan, update and setNotTap let the owner mark entries claimed or
 * deselected by ID. The avatar is cut from a bundle texture into a runtime sprite collection that
 * this object owns.
 */
using UnityEngine;

public class HonGame : MonoBehaviour
{

    /// <summary>
    /// Position of this object at drag start; drag distances are measured from it, not from the
    /// finger.
    /// </summary>
    private Vector3 startPosition;
    private Vector3 endPosition;
    private float move = 0;
    public tk2dSprite choice;
    public float width = 106;
    public float height = 106;

    public tk2dTextMesh soluongHon;
    public tk2dTextMesh levelHon;
    public tk2dTextMesh txtName;
    public bool isNhan = false;
    public int countStar = 0;
    public System.Collections.Generic.List<tk2dSprite> stars;
    public int ID;
    private TowerRecruit towerRecruit;
    public tk2dSprite avatar;
    public HonGameInterface listener;
    public tk2dSprite daNhan;
    private Texture2D avatarTexture = null;
    /// <summary>
    /// Runtime sprite collection built for the avatar; destroyed before rebuilding and when this
    /// object is destroyed.
    /// </summary>
    private tk2dSpriteCollectionData _spriteCollection;
    private bool isTouch = true;
    public void setListener(HonGameInterface _hongameInterface)
    {
        listener = _hongameInterface;
    }
    // Use this for initialization
    void OnEnable()
    {
        //Dang ky nhan su kien
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_DoubleTap += On_DoubleTap;
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }

    void OnDisable()
    {
        //Huy dang ky nhan su kien
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        //Huy dang ky nhan su kien
        UnsubscribeEvent();
        if (_spriteCollection != null)
        {
            Destroy(_spriteCollection.gameObject);
        }
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_DragEnd -= On_DragEnd;
        EasyTouch.On_DoubleTap -= On_DoubleTap;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    void Start()
    {

    }

    void On_DragStart(Gesture gesture)
    {
        if (AssassinScreen.Instance.isScroll)
        {
            return;
        }
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            Vector3 fingerPos = gesture.GetTouchToWordlPoint(5);
            startPosition = this.transform.position;
            Debug.Log("startPosition:" + startPosition);
            if (listener != null)
            {
                listener.On_DragStart();
            }
        }
    }

    void On_Drag(Gesture gesture)
    {
        if (AssassinScreen.Instance.isScroll)
        {
            return;
        }
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            Vector3 fingerPos = gesture.GetTouchToWordlPoint(5);
            // Positive moveX means the finger is right of the object's start position; e.g. a
            // start at x 10 and the finger at 60 give 50.
            float moveX = fingerPos.x - startPosition.x;
            Debug.Log("moveXAAAAAAAAAAAAA=" + moveX);
            if (listener != null)
            {
                Debug.Log("moveX=" + moveX);
                listener.On_Drag(moveX);
            }
        }
    }

    void On_DragEnd(Gesture gesture)
    {
        if (AssassinScreen.Instance.isScroll)
        {
            return;
        }
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            Vector3 fingerPos = gesture.GetTouchToWordlPoint(5);
            float moveX = fingerPos.x - startPosition.x;
            if (listener != null)
            {
                listener.On_DragEnd(moveX);
            }
        }
    }

    void On_DoubleTap(Gesture gesture)
    {
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            listener.On_DoubleTap(towerRecruit);
        }
    }

    void On_SimpleTap(Gesture gesture)
    {
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            // Claimed entries ignore taps; otherwise the highlight is shown and the listener is
            // told which ID was chosen.
            if (listener != null && !isNhan)
            {
                choice.gameObject.SetActive(true);
                listener.On_SimpleTap(ID);
            }
        }
    }

    public void SetID(int _ID)
    {
        ID = _ID;
    }

    public void setHonGame(TowerRecruit _towerRecruit)
    {
        towerRecruit = _towerRecruit;
        SetAvatar(towerRecruit.cardId);
        int star = KingdomScreen.gstore.isCardById(towerRecruit.cardId).card_star;
        // Shows one star fewer than card_star among the five slots; e.g. card_star 3 turns on
        // stars 0 and 1.
        for (int i = 0; i < 5; i++)
        {
            if (i < star-1)
            {
                stars[i].gameObject.SetActive(true);
            }
        }
        soluongHon.text = towerRecruit.number_recruits + " Hồn";
        levelHon.text = "Tầng " + towerRecruit.level;
        txtName.text = "" + KingdomScreen.gstore.isCardById(towerRecruit.cardId).Name();
        // The count turns green when the entry is claimed or AssassinScreen's countRecruits
        // exceeds this entry's number_recruits.
        if (isNhan||AssassinScreen.Instance.countRecruits>towerRecruit.number_recruits)
        {
            soluongHon.color = new Color(11 / 255f, 135 / 255f, 15 / 255f);
        }
    }

    private void SetAvatar(int id)
    {
        if (_spriteCollection != null)
        {
            Destroy(_spriteCollection.gameObject);
        }

        Card card = KingdomScreen.gstore.isCardById(id);
        avatarTexture = LoadAssetFromAssetBundle.Instance.bundle.Load("" + id, typeof(Texture2D)) as Texture2D;

        // The card's crop rectangle is scaled by 3.33 horizontally and 4.80 vertically before the
        // texture is cut.
        float x0 = card.x0 * 3.33f;
        float y0 = card.y0 * 4.80f;
        float width = card.width * 3.33f;
        float height = card.height * 4.80f;
        Rect rect = new Rect(x0, y0, width, height);
        // The anchor sits at the centre of the cropped area, and with pixelsPerMeter 1 one texture
        // pixel is one world unit.
        Vector2 anchor = new Vector2(width * 0.5f, height * 0.5f);
        tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.ForTk2dCamera();
        size.pixelsPerMeter = 1;
        _spriteCollection = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(avatarTexture, size, rect, anchor);
        avatar.SetSprite(_spriteCollection, 0);
        // Scales the cropped sprite to this object's width and height fields; e.g. a crop 212 wide
        // with width 106 gets an x scale of 0.5.
        avatar.scale = new Vector3(this.width / width, this.height / height, 1f);
    }

    public void setDaNhan(bool _isNhan)
    {
        isNhan = _isNhan;
        daNhan.gameObject.SetActive(isNhan);
        if (isNhan)
        {
            levelHon.color = Color.black;
        }
    }

    public void setDaNhan(bool _isNhan, int indexNhan)
    {
        // Only the entry whose ID matches changes its claimed flag, but the recolouring below runs
        // whatever the ID, so the same call can go to every entry.
        if (indexNhan == ID)
        {
            isNhan = _isNhan;
            daNhan.gameObject.SetActive(isNhan);
        }
        if (isNhan)
        {
            levelHon.color = Color.black;
        }
        update();
    }

    public void update()
    {
        if (isNhan || AssassinScreen.Instance.countRecruits > towerRecruit.number_recruits)
        {

            soluongHon.color = new Color(11 / 255f, 135 / 255f, 15 / 255f);
        }
    }

    public void setNotTap(int indexNhan)
    {
       
        // Clears the highlight only on the entry with the given ID.
        if (ID == indexNhan)
        {
            choice.gameObject.SetActive(false);
        }
      
    }
}
