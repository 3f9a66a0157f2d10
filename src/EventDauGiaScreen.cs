/*
 * Keeps one live instance reachable through Instance, ticks a countdown label every frame, and on
 * start looks up a card by id for each card slot.
 */
using UnityEngine;

public class EventDauGiaScreen : MonoBehaviour {

    private static EventDauGiaScreen instance = null;
    public tk2dTextMesh timeLabel;
    public CardGame[] listCardGame;
    private float _time = 10000;

    public static EventDauGiaScreen Instance
    {
        get
        {
            return instance;
        }
    }
    // Use this for initialization
    void Awake()
    {
        // A newer screen replaces an older one: the previous object is destroyed so Instance
        // points at the newest.
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }
        instance = this;
    }

    void Start()
    {
        showData(new int[] {24,26,27});
    }

    // Update is called once per frame
    void Update()
    {
        _time -= Time.deltaTime;
        // Whole seconds are split into h:m:s; e.g. 3725.4 seconds left gives hour 1, countTime
        // 125, minute 2, second 5, shown without zero padding as 1:2:5.
        int hour = (int)_time / 3600;
        int countTime = (int)_time % 3600;
        int minute = countTime / 60;
        int second = countTime % 60;
        timeLabel.text = "Time countdown " + hour + ":" + minute + ":" + second;
    }

    private void showData(int[] listCardId) {
        for (int i = 0; i < listCardGame.Length; i++) {
            Card card = KingdomScreen.gstore.isCardById(listCardId[i]);
        }
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }
}
