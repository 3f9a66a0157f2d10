/*
 * Shows a detail panel for a god that closes itself when tapped, and offers a small text evaluator
 * for one-operator expressions in x and y. Only the newest panel survives: Awake destroys any
 * earlier one, and Instance points at the newest until it is destroyed.
 */
using UnityEngine;

public class GodView : MonoBehaviour
{

    public tk2dTextMesh nameLabel;
    public tk2dTextMesh name1Label;
    public tk2dTextMesh levelLabel;
    public tk2dTextMesh infoLabel;
    public GameObject[] stars;
    public SpriteRenderer open;
    private Texture2D spriteBg1 = null;
    public GameObject limit;

    private static GodView instance = null;


    public static GodView Instance
    {
        get
        {
            return instance;
        }
    }
    // Use this for initialization
    void Awake()
    {
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }
        instance = this;
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        //Dang ky nhan su kien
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
        // Clears the static reference only if it still points here, so an older panel destroyed by
        // a newer one's Awake does not erase the newer reference.
        if (instance == this) instance = null;
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    void On_SimpleTap(Gesture gesture)
    {
        if (gesture.pickObject == this.gameObject)
        {
            // A tap anywhere on the panel closes it.
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Substitutes x and y into a single binary expression and computes it, checking for +, then -,
    /// then *; e.g. "{x*2}" with x=3 becomes "3*2" and returns "6". Only the first two parts of the
    /// split are used, and text with none of these operators is returned after substitution.
    /// </summary>
    public static string Evaluate(string expression, int x, int y)
    {
        int value = 0;

        expression = expression.Replace("{", string.Empty);
        expression = expression.Replace("}", string.Empty);
        // Every letter x or y in the text is replaced, not only standalone variables.
        expression = expression.Replace("x", x + "");
        expression = expression.Replace("y", y + "");
        if (expression.Contains("+"))
        {

            string[] values = expression.Split('+');
            value = int.Parse(values[0]) + int.Parse(values[1]);
        }
        else if (expression.Contains("-"))
        {

            string[] values = expression.Split('-');
            value = int.Parse(values[0]) - int.Parse(values[1]);
        }
        else if (expression.Contains("*"))
        {

            string[] values = expression.Split('*');
            value = int.Parse(values[0]) * int.Parse(values[1]);
        }
        else
        {
            return expression;

        }


        return value + "";
    }

    public void SetGodView(int godId, int level)
    {
        GodInfo god = GameLogic.GameController.GetGod(godId);
        nameLabel.text = god.getName();
        name1Label.text = god.getName();
        levelLabel.text = level + "";
        Skill skill = GameLogic.GameController.GetSkill(god.skillId);
        infoLabel.text = skill != null ? skill.getTarget() : string.Empty;
        for (int i = 0; i < stars.Length; i++)
        {
            // Each star slot is shown only when its index is below the god's star count, so with
            // star 3 slots 0 to 2 are on and the rest off.
            stars[i].SetActive(i < god.star);
        }
        spriteBg1 = LoadAssetFromAssetBundle.Instance.bundleGod.Load(godId + "3", typeof(Texture2D)) as Texture2D;
        open.sprite = Sprite.Create(spriteBg1, new Rect(0, 0, spriteBg1.width, spriteBg1.height), new Vector2(0.5f, 0.5f), 1f);
    }
}
