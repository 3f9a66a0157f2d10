/*
 * Shows one hero in a selectable list and forwards taps on its own object to a listener. It
 * subscribes to the global EasyTouch tap event while enabled. setActive and setInActive pick the
 * race text and background sprite from fighter.heroRace.
 */
using UnityEngine;

public class ItemFreeArenaRaceScript : MonoBehaviour {

    public int itemId = 0;

    public tk2dSprite bg;
    public tk2dSprite bgSelected;
    public tk2dTextMesh txtName;
    public tk2dTextMesh txtLevel;
    public tk2dTextMesh txtRace;

    public Hero_Fighter fighter;

    public ItemFreeArenaRaceInterface listener;

    public void setListener(ItemFreeArenaRaceInterface _listener)
    {
        listener = _listener;
    }
    /// <summary>
    /// Subscribes on enable. OnDisable and OnDestroy both unsubscribe, and removing a handler that
    /// is not attached does nothing in C#.
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }

    void OnDisable()
    {
        UnRegisterCtronls();
    }

    void OnDestroy()
    {
        UnRegisterCtronls();
    }
    void UnRegisterCtronls()
    {
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }
    /// <summary>
    /// The EasyTouch event reaches every subscribed item, so each item reacts only when the tapped
    /// object is its own.
    /// </summary>
    void On_SimpleTap(Gesture gesture)
    {
        if (gesture.pickObject == gameObject)
        {
            if (listener != null)
            {
                listener.On_SimpleTap(fighter);
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setItemId(int _itemId)
    {
        itemId = _itemId;
    }

    public int getItemId()
    {
        return itemId;
    }

    public void setFighter(Hero_Fighter _fighter)
    {
        fighter = _fighter;
    }

    /// <summary>
    /// Race 0 leaves the name and level unchanged. Races other than 1 to 3 update the name and
    /// level but keep the current race text and sprite. The selected highlight is only turned on
    /// here, never off.
    /// </summary>
    public void setActive()
    {
        txtName.color = Color.white;
        txtLevel.color = Color.white;
        txtRace.color = Color.white;
        if (fighter != null)
        {

            if (fighter.heroRace != 0)
            {
                if (fighter.heroRace == 1)
                {
                    txtRace.text = LanguageManager.GetText("createHeroHuman");
                    bg.SetSprite("nhan");
                }
                else if (fighter.heroRace == 2)
                {
                    txtRace.text = LanguageManager.GetText("createHeroElf");
                    bg.SetSprite("yeu");
                }
                else if (fighter.heroRace == 3)
                {
                    txtRace.text = LanguageManager.GetText("createHeroBlood");
                    bg.SetSprite("huyet");
                }

                txtName.text = "" + fighter.heroName;
                txtLevel.text = "" + fighter.level;
                if (fighter.heroName.Equals(UserManager.INSTANCE.MY_HERO.name))
                {
                    setSelected();
                }
            }
        }
        bg.color = Color.white;
    }

    public void setInActive()
    {
        if (fighter != null)
        {
            // The inactive sprite for each race is the dark form of the one setActive uses.
            if (fighter.heroRace == 1)
            {
                bg.SetSprite("nhandt");
            }
            else if (fighter.heroRace == 2)
            {
                bg.SetSprite("yeudt");
            }
            else if (fighter.heroRace == 3)
            {
                bg.SetSprite("huyetdt");
            }
        }
    }

    public void setSelected()
    {
        bgSelected.gameObject.SetActive(true);
    }
}
