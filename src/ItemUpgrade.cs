/*
 * Shows one upgrade item with its icon, level and frame, and lets the player page through three
 * item lists by dragging, select the item by tap, or open its details by long tap. Dragging moves
 * UpgradeItemScreen's three list transforms together; on release they go a page forward, a page
 * back, or return to where they were, through UpgradeItemScreen's coroutines. The static isScroll
 * and currentID are shared by all items: isScroll blocks drags, and currentID lets only the item
 * that started a drag move and release the lists. SetItem must run before drags or long taps,
 * since they read item.
 */
using UnityEngine;

public class ItemUpgrade : MonoBehaviour {
    public HeroItem item;
    public tk2dTextMesh levelLabel;
    private Texture2D spriteIcon = null;
    public tk2dSprite khung;
    /// <summary>
    /// Shared across every item; while true, drag gestures on all items are ignored.
    /// </summary>
    public static bool isScroll = false;
    private Vector3 startPosition;
    private Vector3 startList1Position;
    private Vector3 startList2Position;
    private Vector3 startList3Position;
    private Vector3 dragOffset;
    private Vector3 dragOffset1;
    private Vector3 dragOffset2;
    private Vector3 dragOffset3;
    /// <summary>
    /// idItem of the item whose drag is in progress, or -1 when none; static so other items skip
    /// drag events they did not start.
    /// </summary>
    public static int currentID = -1;
    public SpriteRenderer icon;
    private Material originMaterial;
    public Material grayMaterial;
    private bool isUndo = false;

    public void SetItem(HeroItem _item)
    {
        item = _item;
        spriteIcon = LoadAssetFromAssetBundle.Instance.bundleItem.Load("" + item.main_material_item_id, typeof(Texture2D)) as Texture2D;
        icon.sprite = Sprite.Create(spriteIcon, new Rect(0, 0, spriteIcon.width, spriteIcon.height), new Vector2(0.5f, 0.5f), 1f);
        levelLabel.text = "Lv." + item.level;
        MainMaterial mainMaterial = ItemDatabase.GetMainMaterialById(item.main_material_item_id);
        // The frame sprite follows the material type plus one; e.g. main_material_type 0 selects
        // "bg-item-level-1".
        khung.SetSprite("bg-item-level-" + (mainMaterial.main_material_type + 1));
        // Kept so SetColorNormal can restore it after SetColorGray.
        originMaterial = icon.GetComponent<Renderer>().material;
    }

    void OnEnable()
    {
        //Dang ky nhan su kien
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_SimpleTap += On_SimpleTap;
        EasyTouch.On_LongTap += On_LongTap;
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
    }

    public void UnsubscribeEvent()
    {
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_DragEnd -= On_DragEnd;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
        EasyTouch.On_LongTap -= On_LongTap;
    }

    void Start()
    {

    }

    void On_DragStart(Gesture gesture)
    {
        if (isScroll)
        {
            return;
        }
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            currentID = item.idItem;
            Vector3 fingerPos = gesture.GetTouchToWordlPoint(5);
            // Records each list's finger-to-list offset and start position, so the lists follow
            // the finger without jumping and the release can tell how far they moved.
            dragOffset1 = fingerPos - UpgradeItemScreen.Instance.listItem1Transform.position;
            startList1Position = UpgradeItemScreen.Instance.listItem1Transform.position;
            dragOffset2 = fingerPos - UpgradeItemScreen.Instance.listItem2Transform.position;
            startList2Position = UpgradeItemScreen.Instance.listItem2Transform.position;
            dragOffset3 = fingerPos - UpgradeItemScreen.Instance.listItem3Transform.position;
            startList3Position = UpgradeItemScreen.Instance.listItem3Transform.position;
            dragOffset = fingerPos - this.transform.position;
            startPosition = this.transform.position;
        }
    }

    void On_Drag(Gesture gesture)
    {
        if (isScroll)
        {
            return;
        }
        // the object touched
        if (gesture.pickObject == this.gameObject && currentID == item.idItem)
        {
            Vector3 fingerPos = gesture.GetTouchToWordlPoint(5);

            Vector3 currentList1Position = UpgradeItemScreen.Instance.listItem1Transform.position;
            // Only x follows the finger; y and z keep the lists' current values.
            currentList1Position.x = fingerPos.x - dragOffset1.x;
            UpgradeItemScreen.Instance.listItem1Transform.position = currentList1Position;
            Vector3 currentList2Position = UpgradeItemScreen.Instance.listItem2Transform.position;
            currentList2Position.x = fingerPos.x - dragOffset2.x;
            UpgradeItemScreen.Instance.listItem2Transform.position = currentList2Position;            
            Vector3 currentList3Position = UpgradeItemScreen.Instance.listItem3Transform.position;
            currentList3Position.x = fingerPos.x - dragOffset3.x;
            UpgradeItemScreen.Instance.listItem3Transform.position = currentList3Position;
        }
    }

    void On_DragEnd(Gesture gesture)
    {
        if (isScroll)
        {
            return;
        }
        // the object touched
        if (gesture.pickObject == this.gameObject && currentID == item.idItem)
        {
            // Releasing ends this item's hold on the drag, so the next drag start on any item can
            // claim it.
            currentID = -1;

            // With 10 items per page, a next page exists while pageItem is below (Count-1)/10; e.g.
            // 25 items allow pages 0 to 2, and 10 items one page.
            if (UpgradeItemScreen.Instance.pageItem < (UpgradeItemScreen.Instance.listItem.Count - 1)/10)
            {
                // A move of more than 100 units to the left pages forward, with targets 541 units
                // left of the start; e.g. list 1 starting at x 0 and released at -150 moves to
                // -541.
                if (UpgradeItemScreen.Instance.listItem1Transform.position.x - startList1Position.x < -100)
                {
                    StartCoroutine(UpgradeItemScreen.Instance.NextPage(
                        startList1Position.x - 541f
                        , startList2Position.x - 541f
                        , startList3Position.x - 541f));
                    return;
                }
            }

            if (UpgradeItemScreen.Instance.pageItem > 0)
            {
                // Prepage
                if (UpgradeItemScreen.Instance.listItem1Transform.position.x - startList1Position.x > 100)
                {

                    StartCoroutine(UpgradeItemScreen.Instance.PrePage(
                        startList1Position.x + 541f
                        , startList2Position.x + 541f
                        , startList3Position.x + 541f));

                    return;
                }
            }

            // Any smaller move, or a move with no page in that direction, animates the lists back
            // to their start.
            StartCoroutine(UpgradeItemScreen.Instance.HoldPage(startList1Position.x, startList2Position.x, startList3Position.x));
        }
    }

    void On_SimpleTap(Gesture gesture)
    {
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            // After SetColorGray a tap undoes the choice; otherwise it picks this item for
            // upgrade.
            if (isUndo)
            {
                UpgradeItemScreen.Instance.UndoChoiceItem();
            }
            else
            {
                UpgradeItemScreen.Instance.ChoiItemToUpgrade(this);
            }
        }
    }

    public void SetColorGray()
    {
        icon.GetComponent<Renderer>().material = grayMaterial;
        // GetComponentInChildren also checks this object itself, so the first tk2dSprite found is
        // the one swapped to the grey frame.
        GetComponentInChildren<tk2dSprite>().SetSprite("k-xam");
        isUndo = true;
    }

    public void SetColorNormal()
    {
        icon.GetComponent<Renderer>().material = originMaterial;
        MainMaterial mainMaterial = ItemDatabase.GetMainMaterialById(item.main_material_item_id);
        GetComponentInChildren<tk2dSprite>().SetSprite("bg-item-level-" + (mainMaterial.main_material_type + 1));
        isUndo = false;
    }

    void On_LongTap(Gesture gesture)
    {
        // the object touched
        if (gesture.pickObject == this.gameObject)
        {
            // Long tap is not blocked by isScroll and opens the item's details.
            UpgradeItemScreen.Instance.ShowItem(item);
        }
    }
}
