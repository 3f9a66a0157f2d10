/*
 * Lets a tapped or dragged avatar item select itself or swipe its shared list controller's three
 * list transforms sideways as one. Drag start records each list's start position and its offset
 * from the touch point. Each drag event then moves the lists horizontally with the finger. Drag
 * end starts a controller coroutine to go to the next page, the previous page, or back to the
 * start, depending on swipe distance and the current page.
 */
using UnityEngine;

public class DragAvatar : MonoBehaviour {
    public int id;

    public AvatarGame avatar;
    public GameObject khungChoice;
    public ListAvatarController listAvatarController;
    public CardView cardViewPrefab;

    Vector3 offset, dragOffset1, dragOffset2, dragOffset3;
    Vector3 firstPos, firstPos1, firstPos2, firstPos3;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
    }

    /// <summary>
    /// Must run before any gesture reaches this item, since every handler uses
    /// listAvatarController.
    /// </summary>
    public void SetAvatar(int avatarId, ListAvatarController listAvatar)
    {
        avatar.SetAvatarGame(avatarId);
        id = avatarId;

        listAvatarController = listAvatar;

    }

    /// <summary>
    /// EasyTouch raises gestures for every object, so each handler checks that pickObject is this
    /// item.
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_Drag += OnPressDrag;
        EasyTouch.On_DragStart += OnPressDragStart;
        EasyTouch.On_DragEnd += OnPressDragEnd;
        EasyTouch.On_SimpleTap += OnSimpleTap;

    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    /// <summary>
    /// Called from both OnDisable and OnDestroy.
    /// </summary>
    public void UnsubscribeEvent()
    {
        EasyTouch.On_Drag -= OnPressDrag;
        EasyTouch.On_DragStart -= OnPressDragStart;
        EasyTouch.On_DragEnd -= OnPressDragEnd;
        EasyTouch.On_SimpleTap -= OnSimpleTap;
    }

    void OnSimpleTap(Gesture g)
    {
        if (g.pickObject == gameObject)
        {

            // Selection only happens while the controller's type is 1; other types ignore taps.
            if (listAvatarController.type == 1)
            {

                khungChoice.SetActive(true);
                listAvatarController.ChoiceAvatar(this);
            }

        }
    }

    void OnPressDragStart(Gesture g)
    {
        if (g.pickObject == gameObject)
        {
            Vector3 tpos = g.GetTouchToWordlPoint(5);
            // Keeping the touch-to-list offset stops each list from jumping to the finger when the
            // drag begins.
            dragOffset1 = tpos - listAvatarController.listAvatar1Transform.position;
            firstPos1 = listAvatarController.listAvatar1Transform.position;

            dragOffset2 = tpos - listAvatarController.listAvatar2Transform.position;
            firstPos2 = listAvatarController.listAvatar2Transform.position;

            dragOffset3 = tpos - listAvatarController.listAvatar3Transform.position;
            firstPos3 = listAvatarController.listAvatar3Transform.position;

            offset = tpos - transform.position;
            firstPos = transform.position;
        }
    }

    void OnPressDrag(Gesture g)
    {
        if (g.pickObject == gameObject)
        {
            Vector3 tpos = g.GetTouchToWordlPoint(5);
            // Only x follows the touch, so y and z of each list stay unchanged.
            Vector3 newPos1 = listAvatarController.listAvatar1Transform.position;
            newPos1.x = tpos.x - dragOffset1.x;
            listAvatarController.listAvatar1Transform.position = newPos1;

            Vector3 newPos2 = listAvatarController.listAvatar2Transform.position;
            newPos2.x = tpos.x - dragOffset2.x;
            listAvatarController.listAvatar2Transform.position = newPos2;

            Vector3 newPos3 = listAvatarController.listAvatar3Transform.position;
            newPos3.x = tpos.x - dragOffset3.x;
            listAvatarController.listAvatar3Transform.position = newPos3;
        }
    }

    void OnPressDragEnd(Gesture g)
    {
        if (g.pickObject == gameObject)
        {
            // Integer division gives the last page index: with 30 cards, (30 - 1) / 12 = 2, so
            // pages 0 to 2 exist and a next page is allowed only while pageAvatar is below 2.
            if (listAvatarController.pageAvatar < (listAvatarController.listCardId.Count - 1) / 12)
            {
                // List 1 stands for all three lists; a swipe of more than 100 units to the left
                // counts as next page.
                if ((listAvatarController.listAvatar1Transform.position.x - firstPos1.x) < -100)
                {
                    // The targets are 720 units from where each list stood when the drag began.
                    StartCoroutine(listAvatarController.NextPage(firstPos1.x - 720, firstPos2.x - 720, firstPos3.x - 720));
                    return;
                }
            }
            if (listAvatarController.pageAvatar > 0)
            {
                if ((listAvatarController.listAvatar1Transform.position.x - firstPos1.x) > 100)
                {
                    StartCoroutine(listAvatarController.PrePage(firstPos1.x + 720, firstPos2.x + 720, firstPos3.x + 720));
                    return;
                }
            }
            // Reached when the swipe was too short or went past the first or last page, and passes
            // each list's start x.
            StartCoroutine(listAvatarController.HoldPage(firstPos1.x, firstPos2.x, firstPos3.x));
            
        }
    }
}
