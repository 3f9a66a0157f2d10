/*
 * Runs a 32-room arena lobby. It builds a 4-by-8 grid of room items and updates them from server
 * callbacks that mark rooms empty, waiting or fighting. The local player's room number is tracked
 * in mRoomID. Tournament results are played out round by round (32, 16, 8) by relabelling or
 * hiding items, either all at once or one per timer tick, depending on the time value the server
 * sends. Countdowns run through InvokeRepeating with count and maxCount. Chat lines are appended
 * to the shared MessageLogs.logFreeArenas, which Start replays when the screen opens again.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class FreeArenaScreenScript : MonoBehaviour , ItemFreeArenaInterface, MessageInterface
{

    public const int ROOM_GLOBAL_ID = 1;
    /// <summary>
    /// The same code is passed to OPEN_FIGHTING_ROOM in Start and to SendChatMessage, so the room
    /// list and the chat use one identifier.
    /// </summary>
    public const int ROOM_LIEN_DAU = 2;

    public tk2dTextMesh txtCount;
    public tk2dTextMesh txtTime;
    public tk2dTextMesh txtStatus;
    public tk2dTextMesh lbTime;
    public GameObject itemFreeArenaPrefab;
    public GameObject[] freeArenaObjects;
    public int maxCount = 300;
    public int count = 0;
    public GameObject popUpNext;
    public GameObject popupShowMatch;
    public Color TextColor = Color.white;

    /// <summary>
    /// 1-based room number of the player's room, where 0 means no room; room n is drawn by
    /// freeArenaObjects[n - 1]. It starts at 10 until myjoinFightingRoom or a fight callback
    /// replaces it.
    /// </summary>
    int mRoomID = 10;
    /// <summary>
    /// Stays false until myjoinFightingRoom; setTimeNextRound32 clears it again, and while it is
    /// false On_SimpleTap refuses every tap.
    /// </summary>
    bool isAbleToJoinRoom = false;

    /// <summary>
    /// Set by setDead and cleared by CountDownDeadTime; while it is true, taps on rooms only show a
    /// message.
    /// </summary>
    public bool isWaitingDead = false;
    public int countTimeDead = 0;
    public int maxTimeDead = 20;

    public int[] round16_Losers;

    public InforTextChat infoChats;
    public static FreeArenaScreenScript instance;

    /// <summary>
    /// Status text for each of the 32 items, indexed like freeArenaObjects (0-based), read by
    /// setRound32Win and showNowRound32Wins.
    /// </summary>
    string[] list_tour32 = new string[32];

    /// <summary>
    /// Set only by joinFightingRoom, so that the end of that countdown, or its cancellation, asks
    /// the server for the time again.
    /// </summary>
    bool isNextCountTime = false;

    public bool isMyWin = false;

    void Awake()
    {
        // A newer screen replaces an older one: the old object is destroyed and the static
        // reference moves to this one.
        if (FreeArenaScreenScript.instance != null)
        {
            Destroy(FreeArenaScreenScript.instance.gameObject);
        }

        FreeArenaScreenScript.instance = this;
    }

    public static FreeArenaScreenScript Instance
    {
        get { return FreeArenaScreenScript.instance; }
    }

    // Use this for initialization
    void Start()
    {

        // Blocks input until a server reply arrives; most callbacks below hide it again.
        LockScene.Instance.gameObject.SetActive(true);
        infoChats.setMessageListener(this);
        popUpNext.SetActive(false);
        // The array is allocated here because init fills indices 0 to 31 and every later callback
        // indexes into it.
        freeArenaObjects = new GameObject[32];

        // The grid must exist before OPEN_FIGHTING_ROOM is sent, because the replies index
        // freeArenaObjects directly.
        init();
        Cmd.OPEN_FIGHTING_ROOM(ROOM_LIEN_DAU);


        Cmd.GetServerTime();

        // Replays chat lines kept from an earlier visit, since the log lives in a static list that
        // outlives the scene.
        if (MessageLogs.logFreeArenas.Count > 0)
        {
            infoChats.AddMultiText(MessageLogs.logFreeArenas);
        }



    }

    // Update is called once per frame
    void Update()
    {

    }

    public void init()
    {


        for (int i = 0; i < 32; i++)
        {
            // Four columns and eight rows. For example, i = 13 gives x = 1 and y = 3, so the local
            // position is (35, 38, 200).
            int x = i % 4;
            int y = i / 4;

            freeArenaObjects[i] = Instantiate(itemFreeArenaPrefab) as GameObject;
            freeArenaObjects[i].transform.parent = transform;

            ItemFreeArenaScript itemSr = freeArenaObjects[i].GetComponent<ItemFreeArenaScript>();
            // The item id is the 0-based index; On_SimpleTap adds 1 to turn it back into a room
            // number.
            itemSr.setItemId(i);
            itemSr.setListener(this);
            itemSr.setStatus("Trống.");

            freeArenaObjects[i].transform.localPosition = new Vector3(-200 + x * 235, 230 - y * 64, 200);

        }
    }


    /// <summary>
    /// Checks run in a fixed order: joining allowed, no death countdown, then room membership.
    /// Tapping your own room does nothing; with mRoomID 5, tapping index 4 shows nothing and sends
    /// nothing.
    /// </summary>
    public void On_SimpleTap(int _indexRoom)
    {
        if (!isAbleToJoinRoom)
        {
            ThongBao.Instance.ShowInfo("Bạn không thể tham gia phòng.");
            return;
        }
        if (isWaitingDead)
        {
            ThongBao.Instance.ShowInfo("Chờ thêm thời gian để tiếp tục.");
            return;
        }
        if (mRoomID != 0)
        {
            if (mRoomID != (_indexRoom + 1))
            {
                ThongBao.Instance.ShowInfo("Bạn đang ở phòng khác.");
                return;

            }
        }
        else if (mRoomID == 0 && !isWaitingDead && isAbleToJoinRoom)
        {
            LockScene.Instance.gameObject.SetActive(true);
            Cmd.FIGHTING_JOIN((_indexRoom + 1));

        }
    }



    /// <summary>
    /// Restarts the 1-second ticker from count 0, with the first tick immediate. With countTime 3,
    /// the display shows 3, 2, 1, 0 and stops on the fourth tick.
    /// </summary>
    public void setStartTime(int countTime)
    {

        LockScene.Instance.gameObject.SetActive(false);

        maxCount = countTime;
        count = 0;
        InvokeRepeating("CountDownTime", 0, 1);

    }
    public void CountDownTime()
    {

        // The remaining time is shown before the end check, so 0 is displayed on the final tick.
        updateTextCountTime(maxCount - count);
        if (count >= maxCount)
        {
            CancelCountDownTime();
        }
        count++;

    }
    /// <summary>
    /// Round screens call this before starting a new countdown. If the countdown came from
    /// joinFightingRoom, cancelling it early still triggers GetServerTime.
    /// </summary>
    public void CancelCountDownTime()
    {
        CancelInvoke("CountDownTime");

        if (isNextCountTime)
        {
            isNextCountTime = false;
            Cmd.GetServerTime();
        }
    }
    /// <summary>
    /// Starts a per-second countdown in txtCount. On_SimpleTap refuses joins until it ends; with
    /// maxTime 20 it shows 20 down to 0 and clears the flag on the 21st tick.
    /// </summary>
    public void setDead(int maxTime)
    {
        countTimeDead = 0;
        maxTimeDead = maxTime;
        isWaitingDead = true;
        InvokeRepeating("CountDownDeadTime", 0, 1);

    }
    public void CountDownDeadTime()
    {

        updateTextCountTimeDead(maxTimeDead - countTimeDead);
        if (countTimeDead >= maxTimeDead)
        {

            CancelInvoke("CountDownDeadTime");
            isWaitingDead = false;
        }
        countTimeDead++;

    }


    public string formatTime(int time)
    {
        return Utilities.formatDHMS(time, true);
    }

    public void updateTextCountTimeDead(int count)
    {

        txtCount.text = "" + count;

    }
    /// <summary>
    /// Above 50 and below 100 turns yellow, and below 50 turns red. Exactly 50, or 100 and above,
    /// keeps whatever colour was set before; nothing here resets it to white.
    /// </summary>
    public void updateTextCountTime(int time)
    {
        txtTime.text = formatTime(time);
        if (time > 50 && time < 100)
        {
            txtTime.color = Color.yellow;
        }
        if (time < 50)
        {
            txtTime.color = Color.red;
        }
    }


    #region SynFight




    /// <summary>
    /// The body is queued with ThreadControl.QueueOnMainThread, because Unity objects may only be
    /// touched on the main thread. It starts the wait-for-next-session countdown and wipes the chat
    /// history.
    /// </summary>
    public void joinFightingRoom(int nextTime)
    {
        ThreadControl.QueueOnMainThread(delegate
        {
            Debug.Log("joinFightingRoom ---No Room");
            LockScene.Instance.gameObject.SetActive(false);
            lbTime.text = LanguageManager.GetText("FreeArenaScreenLabel20");
            txtTime.text = formatTime(nextTime);
            isNextCountTime = true;
            setStartTime(nextTime);

            MessageLogs.logFreeArenas.Clear();
            infoChats.clearChat();
        });
    }
    /// <summary>
    /// Room numbers are 1-based. If a room appears in more than one array, the later loop wins:
    /// fighting over waiting over empty.
    /// </summary>
    public void listRoomStatus(int[] roomEmpty, int[] roomSingle, int[] roomFight)
    {
        for (int i = 0; i < roomEmpty.Length; i++)
        {
            freeArenaObjects[roomEmpty[i] - 1].GetComponent<ItemFreeArenaScript>().setEmpty();
        }
        for (int i = 0; i < roomSingle.Length; i++)
        {
            freeArenaObjects[roomSingle[i] - 1].GetComponent<ItemFreeArenaScript>().setWaitting();
        }
        for (int i = 0; i < roomFight.Length; i++)
        {
            freeArenaObjects[roomFight[i] - 1].GetComponent<ItemFreeArenaScript>().setFighting();
        }


    }

    /// <summary>
    /// The player's own room gets the "my" style. If the match popup is open when that room is
    /// reported waiting, the popup is switched to its win state.
    /// </summary>
    public void fighting_list_room_waiting(int[] roomWaiting)
    {
        for (int i = 0; i < roomWaiting.Length; i++)
        {
            if (roomWaiting[i] != mRoomID)
            {
                freeArenaObjects[roomWaiting[i] - 1].GetComponent<ItemFreeArenaScript>().setWaitting();
            }
            else
            {
                freeArenaObjects[roomWaiting[i] - 1].GetComponent<ItemFreeArenaScript>().setMyWaitting();
                if (popupShowMatch.activeSelf)
                {
                    popupShowMatch.GetComponent<PopUpShowMatch>().setWin();
                }

            }

        }
    }

    public void fighting_list_room_fighting(int[] roomFighting)
    {
        for (int i = 0; i < roomFighting.Length; i++)
        {
            if (roomFighting[i] != mRoomID)
            {
                freeArenaObjects[roomFighting[i] - 1].GetComponent<ItemFreeArenaScript>().setFighting();
            }
            else
            {
                freeArenaObjects[roomFighting[i] - 1].GetComponent<ItemFreeArenaScript>().setMyFighting();

            }
        }
    }

    /// <summary>
    /// Reaching this enables tapping. A roomId of 0 means the player holds no room, so no item is
    /// highlighted.
    /// </summary>
    public void myjoinFightingRoom(int roomId, int roomStatus)
    {
        LockScene.Instance.gameObject.SetActive(false);
        mRoomID = roomId;
        isAbleToJoinRoom = true;
        if (roomId == 0)
        {
            txtStatus.text = "NOT IN ROOM.";
        }
        else
        {
            txtStatus.text = "ROOM:" + roomId;

            freeArenaObjects[mRoomID - 1].GetComponent<ItemFreeArenaScript>().setMyWaitting();
        }
    }

    public void myfightFighting(int typeFight, int roomID, string heroName1, string heroName2)
    {
        LockScene.Instance.gameObject.SetActive(false);
        txtStatus.text = "ROOM." + roomID;
        mRoomID = roomID;
        freeArenaObjects[roomID - 1].GetComponent<ItemFreeArenaScript>().setMyFighting();
        popupShowMatch.gameObject.SetActive(true);

        popupShowMatch.GetComponent<PopUpShowMatch>().setFightting(heroName1, heroName2);
    }

    /// <summary>
    /// typeFight selects the status text: -1, 0, 1 and 2 each have their own text, and any other
    /// value leaves "NO ROOM.". Only 2 changes mRoomID and highlights the room.
    /// </summary>
    public void fightFighting(int typeFight, int roomID)
    {
        LockScene.Instance.gameObject.SetActive(false);
        txtStatus.text = "NO ROOM.";
        if (typeFight == -1)
        {
            txtStatus.text = "NOT TIME.";
        }

        if (typeFight == 0)
        {
            txtStatus.text = "ROOM." + roomID;
        }
        if (typeFight == 1)
        {
            txtStatus.text = "NOT IN ROOM.";
        }
        if (typeFight == 2)
        {
            txtStatus.text = "ROOM." + roomID;
            mRoomID = roomID;
            freeArenaObjects[roomID - 1].GetComponent<ItemFreeArenaScript>().setMyWaitting();

        }
    }

    public void fighting_room_fighting(int roomID, string heroName1, string heroName2)
    {
        txtStatus.text = "ROOM." + roomID;
        mRoomID = roomID;

        freeArenaObjects[roomID - 1].GetComponent<ItemFreeArenaScript>().setMyFighting();
        popupShowMatch.gameObject.SetActive(true);

        popupShowMatch.GetComponent<PopUpShowMatch>().setFightting(heroName1, heroName2);

    }

    /// <summary>
    /// Resetting mRoomID to 0 lets the player join a new room once the death countdown from setDead
    /// has finished.
    /// </summary>
    public void fighting_room_loser(int roomId, int countTime)
    {
        txtStatus.text = "NOT IN ROOM.";
        mRoomID = 0;
        Debug.Log("LOSE:" + countTime);
        freeArenaObjects[roomId - 1].GetComponent<ItemFreeArenaScript>().setWaitting();
        if (popupShowMatch.activeSelf)
        {
            popupShowMatch.GetComponent<PopUpShowMatch>().setLose();
        }
        setDead(countTime);
    }

    public void ShowPopupThongbao(string status)
    {
        popUpNext.SetActive(true);
        popUpNext.GetComponent<PopupNextScript>().setStatus(status);
    }
    public void ShowPopupNextRound(int countTime)
    {
        popUpNext.SetActive(true);
        popUpNext.GetComponent<PopupNextScript>().setCountTime(countTime);
    }
    public void back()
    {
        infoChats.closeChat();
        LockScene.Instance.LoadLevel("PvpScreen");
        Cmd.CLOSE_FIGHTING_ROOM();
    }

    public void showWaitNextRound()
    {

    }

    public void fighting_list_tour32(string[] list_tour32, int time)
    {
        LockScene.Instance.gameObject.SetActive(false);
        showResult32(list_tour32, time);
    }


    public void setRoomId(int _roomId)
    {
        mRoomID = _roomId;
    }
    /// <summary>
    /// Both rooms of the chosen pair are marked; the player's own room gets the "my" variant.
    /// </summary>
    public void fighting_tour32_choose(int room1, int room2)
    {
        if (mRoomID != room1)
        {
            freeArenaObjects[room1 - 1].GetComponent<ItemFreeArenaScript>().setFightRound();
        }
        else
        {
            freeArenaObjects[room1 - 1].GetComponent<ItemFreeArenaScript>().setMyFightRound();
        }
        if (mRoomID != room2)
        {
            freeArenaObjects[room2 - 1].GetComponent<ItemFreeArenaScript>().setFightRound();
        }
        else
        {
            freeArenaObjects[room2 - 1].GetComponent<ItemFreeArenaScript>().setMyFightRound();
        }
    }

    /// <summary>
    /// Cursor for setRound32Win. It is only ever incremented, so the round-32 animation steps
    /// through the items once per screen instance.
    /// </summary>
    int index = 0;
    int indexRound16_Loser = 0;
    int round16LoserIndex = 0;

    /// <summary>
    /// Called every 0.08 s by showResult32, revealing one item per tick; 32 ticks take about 2.56
    /// s, and the ticker cancels itself after index 31.
    /// </summary>
    public void setRound32Win()
    {

        ItemFreeArenaScript item = freeArenaObjects[index].GetComponent<ItemFreeArenaScript>();

        item.setStatus(list_tour32[index].ToString());

        if ((mRoomID - 1) == index)
        {
            item.setMyRoundWin();
        }
        else
        {
            item.setRoundWin();
        }
        index++;
        if (index == 32)
        {
            CancelInvoke("setRound32Win");
        }
    }

    public void setRound16_Loser()
    {
        ItemFreeArenaScript item = freeArenaObjects[round16_Losers[indexRound16_Loser]].GetComponent<ItemFreeArenaScript>();
        item.setRound32_loser();
    }





    public void setTimeNextRound32(int time)
    {

        lbTime.text = "Kết quả:";

        isAbleToJoinRoom = false;

        CancelCountDownTime();
        setStartTime(time);
    }


    /// <summary>
    /// A time above 2000 animates the reveal; otherwise every result is shown immediately. A fresh
    /// 10-tick countdown starts in both cases.
    /// </summary>
    public void showResult32(string[] list_tour32, int time)
    {
        lbTime.text = "Vòng 1/32";
        CancelCountDownTime();
        setStartTime(10);
        this.list_tour32 = list_tour32;

        Debug.Log("TIME:" + time);

        if (time > 2000)
        {
            InvokeRepeating("setRound32Win", 1, 0.08f);
        }
        else
        {
            showNowRound32Wins();
        }
    }
    public void showNowRound32Wins()
    {
        for (int i = 0; i < list_tour32.Length; i++)
        {
            ItemFreeArenaScript item = freeArenaObjects[i].GetComponent<ItemFreeArenaScript>();

            item.setStatus(list_tour32[i].ToString());

            if ((mRoomID - 1) == i)
            {
                item.setMyRoundWin();
            }
            else
            {
                item.setRoundWin();
            }
        }
    }

    /// <summary>
    /// The match lines are queued for addMatch32, which posts one every 0.4 s. Each line is also
    /// checked at once, so the player's match popup appears before its chat line does.
    /// </summary>
    public void fighting_tour32_result(int[] list_tour16, int time, int _mCode32, string _mColor32, string[] mMatchs32)
    {
        showResult16(list_tour16, time);


        matchs32 = new List<string>(mMatchs32);
        mCode32 = _mCode32;
        mColor32 = _mColor32;

        InvokeRepeating("addMatch32", 1, 0.4f);
        for (int i = 0; i < mMatchs32.Length; i++)
        {
            checkMyFight(mMatchs32[i]);
        }

    }

    public void showResult16(string[] _list_tour32, int[] _round16Loser, int time)
    {
        LockScene.Instance.gameObject.SetActive(false);
        lbTime.text = "Vòng 1/16";
        CancelCountDownTime();
        setStartTime(15);
        list_tour32 = _list_tour32;
        showNowRound32Wins();
        round16Loser = _round16Loser;
        // Sixteen losers at 400 each make 6400, so this counts how many losers have already been
        // shown. For example, time 4000 gives 6: six are hidden at once and the ticker continues
        // from the seventh. Time 0 gives 16, so all are hidden at once.
        round16LoserIndex = ((6400 - time) / 400);

        if (round16LoserIndex >= 16)
        {
            showNowRound16Loser();
        }
        else
        {
            showNowRound16Loser(round16LoserIndex);
            InvokeRepeating("setRound16Loser", 1, 0.4f);
        }

    }

    public void showResult16(int[] _round16Loser, int time)
    {

        lbTime.text = "Vòng 1/16";
        CancelCountDownTime();
        setStartTime(15);

        round16Loser = _round16Loser;
        round16LoserIndex = ((6400 - time) / 400);


        if (round16LoserIndex >= 16)
        {
            showNowRound16Loser();
        }
        else
        {
            showNowRound16Loser(round16LoserIndex);
            InvokeRepeating("setRound16Loser", 1, 0.4f);
        }

    }










    /// <summary>
    /// Loser entries are 0-based item indices, unlike the 1-based room numbers elsewhere. The
    /// ticker stops after the 16th entry.
    /// </summary>
    public void setRound16Loser()
    {
        ItemFreeArenaScript item = freeArenaObjects[round16Loser[round16LoserIndex]].GetComponent<ItemFreeArenaScript>();
        item.gameObject.SetActive(false);
        round16LoserIndex++;

        if (round16LoserIndex == 16)
        {
            CancelInvoke("setRound16Loser");
        }
    }
    public void showNowRound16Loser(int index)
    {

        for (int t = 0; t < index; t++)
        {
            ItemFreeArenaScript item = freeArenaObjects[round16Loser[t]].GetComponent<ItemFreeArenaScript>();
            item.gameObject.SetActive(false);
        }
    }
    public void showNowRound16Loser()
    {
        for (int t = 0; t < round16Loser.Length; t++)
        {
            ItemFreeArenaScript item = freeArenaObjects[round16Loser[t]].GetComponent<ItemFreeArenaScript>();
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the round-32 and round-16 state at once, for a client that arrives late, before
    /// moving on to round 8.
    /// </summary>
    public void fighting_tour16_result(string[] _list_tour32, int[] _round16Loser, int[] _round8Loser, int time)
    {

        LockScene.Instance.gameObject.SetActive(false);
        list_tour32 = _list_tour32;
        showNowRound32Wins();
        round16Loser = _round16Loser;

        showNowRound16Loser();



        showResult8(_round8Loser, time);
    }

    /// <summary>
    /// Same queue-and-check pattern as fighting_tour32_result, but for round-16 match lines.
    /// </summary>
    public void fighting_tour16_result(int[] _round8Loser, int time, int _mCode16, string _mColor16, string[] mMatchs16)
    {
        showResult8(_round8Loser, time);

        matchs16 = new List<string>(mMatchs16);
        mCode16 = _mCode16;
        mColor16 = _mColor16;

        InvokeRepeating("addMatch16", 1, 0.4f);

        for (int i = 0; i < mMatchs16.Length; i++)
        {
            checkMyFight(mMatchs16[i]);
        }
    }

    public int[] round8Loser = new int[8];

    /// <summary>
    /// A time above 4000 animates the eight losers at 0.4 s each; otherwise they are all hidden at
    /// once. Either way a 20-tick countdown starts.
    /// </summary>
    public void showResult8(int[] _round8Loser, int time)
    {
        lbTime.text = "Vòng 1/8";
        CancelCountDownTime();
        setStartTime(20);

        round8Loser = _round8Loser;

        if (time > 4000)
        {
            InvokeRepeating("setRound8Loser", 1, 0.4f);
        }
        else
        {

            showNowRound8Loser();
        }
    }

    /// <summary>
    /// Starts at 0 and is only incremented, so the animation always begins with the first loser.
    /// </summary>
    int round8LoserIndex = 0;

    public void setRound8Loser()
    {
        ItemFreeArenaScript item = freeArenaObjects[round8Loser[round8LoserIndex]].GetComponent<ItemFreeArenaScript>();
        item.gameObject.SetActive(false);
        Debug.Log("setRound8LosersetRound8Loser:" + round8Loser[round8LoserIndex]);
        round8LoserIndex++;

        if (round8LoserIndex == 8)
        {
            CancelInvoke("setRound8Loser");
        }
    }

    public void showNowRound8Loser(int index)
    {

        for (int t = 0; t < index; t++)
        {
            ItemFreeArenaScript item = freeArenaObjects[round8Loser[t]].GetComponent<ItemFreeArenaScript>();
            item.gameObject.SetActive(false);
        }
    }
    public void showNowRound8Loser()
    {
        for (int t = 0; t < round8Loser.Length; t++)
        {
            ItemFreeArenaScript item = freeArenaObjects[round8Loser[t]].GetComponent<ItemFreeArenaScript>();
            item.gameObject.SetActive(false);
        }
    }



    public void showLoading()
    {
        LockScene.Instance.gameObject.SetActive(true);
    }







    public void setRoomFighting(int roomId)
    {
        freeArenaObjects[roomId - 1].GetComponent<ItemFreeArenaScript>().setFighting();
    }

    #endregion




    #region ChatListener



    /// <summary>
    /// The sender's own line is stored in the shared log with a fixed colour before the message
    /// goes to the server.
    /// </summary>
    public void SendMessage(string message)
    {
        Debug.Log("Chat gì the:" + message);
        {
            MessageLog log = new MessageLog();
            log.log = UserManager.INSTANCE.MY_HERO.name + " : " + message;
            log.logColor = "f230c1FF";
            MessageLogs.logFreeArenas.Add(log);
        }
        Cmd.SendChatMessage(ROOM_LIEN_DAU, message);
    }

    public void SendHeroPrivateMessage(string heroname, string message)
    {

    }



    /// <summary>
    /// Incoming lines go both to the persistent log and to the visible chat.
    /// </summary>
    public void ChatReceiveMessage(string message, string colorCode)
    {
        {
            MessageLog log = new MessageLog();
            log.log = message;
            log.logColor = colorCode;
            MessageLogs.logFreeArenas.Add(log);
        }

        infoChats.AddText(message, colorCode);
    }

    /// <summary>
    /// The replay index is reset before the work is queued. A result of 0, or no chosen replay,
    /// shows a message; 1 opens WarScreen; any other value only hides the lock.
    /// </summary>
    public void ShowNextScreenReplay(int result)
    {
        GameConstant.REPLAY_INDEX = 0;

        ThreadControl.QueueOnMainThread(delegate
        {
            LockScene.Instance.gameObject.SetActive(false);

            if (result == 0 || GameConstant.CHỌN_REPLAY == null)
            {
                ThongBao.Instance.ShowInfo("Trận đấu không tồn tại.");

            }

            else
            {

                if (result == 1)
                {

                    infoChats.closeChat();

                    LockScene.Instance.LoadLevel("WarScreen");
                }
            }
        });
    }

    List<string> matchs32 = new List<string>();

    string mColor32 = "";
    int mCode32;

    /// <summary>
    /// Pops one stored match line per tick and writes it to both static logs and the chat; it
    /// cancels itself when the list is empty.
    /// </summary>
    public void addMatch32()
    {
        if (matchs32.Count > 0)
        {
            MessageLog log = new MessageLog();
            log.log = matchs32[0];
            log.logColor = mColor32;
            MessageLogs.logFreeArenas.Add(log);
            MessageLogs.logFreeArenaChampions.Add(log);
            infoChats.AddText(matchs32[0], mColor32);
            matchs32.Remove(matchs32[0]);
            if (matchs32.Count == 0)
            {
                CancelInvoke("addMatch32");
            }
        }
    }


    List<string> matchs16 = new List<string>();

    string mColor16 = "";
    int mCode16;

    public int[] round16Loser = new int[16];

    public void addMatch16()
    {
        if (matchs16.Count > 0)
        {
            MessageLog log = new MessageLog();
            log.log = matchs16[0];
            log.logColor = mColor16;
            MessageLogs.logFreeArenas.Add(log);
            MessageLogs.logFreeArenaChampions.Add(log);
            infoChats.AddText(matchs16[0], mColor16);
            matchs16.Remove(matchs16[0]);
            if (matchs16.Count == 0)
            {
                CancelInvoke("addMatch16");
            }
        }
    }

    /// <summary>
    /// Only clears the static reference if it still points here, so a newer instance set in Awake
    /// is kept.
    /// </summary>
    void OnDestroy()
    {

        if (instance == this) instance = null;

    }

    public void fighting_change_session()
    {
        ShowNextScreen();
    }

    /// <summary>
    /// Changes only the alpha channel of bgt to val and keeps its RGB.
    /// </summary>
    void TweenedSomeValueTrainer(float val)
    {
        Color color = bgt.color;
        color.a = val;
        bgt.color = color;
    }
    public tk2dSprite bgt;
    /// <summary>
    /// Unlike back, this also clears the shared chat log, so the next screen starts with an empty
    /// history.
    /// </summary>
    public void ShowNextScreen()
    {

        infoChats.closeChat();
        MessageLogs.logFreeArenas.Clear();
        LockScene.Instance.LoadLevel("FreeArenaChampionScreen");
    }

    public void ChatJoinToRoom()
    {

    }


    public void gotoEditDeckScreen()
    {
        Cmd.CLOSE_FIGHTING_ROOM();
        infoChats.closeChat();
        LockScene.Instance.LoadLevel("EditDeckScreen");
    }

    public void gotoShopItemScreen()
    {
        Cmd.CLOSE_FIGHTING_ROOM();

        infoChats.closeChat();
        LockScene.Instance.LoadLevel("ShopItemScreen");
    }

    public void gotoInventoryScreen()
    {
        Cmd.CLOSE_FIGHTING_ROOM();

        infoChats.closeChat();
        LockScene.Instance.LoadLevel("InventorScreen");
    }

    public void gotoIntro()
    {
        Intro intro = Instantiate(Resources.Load("Intro", typeof(Intro))) as Intro;
        intro.showIntro(LanguageManager.GetText("Tamtoc"));
    }

    /// <summary>
    /// If the hero name appears within the first 10 characters, the player is taken as the first
    /// side and the opponent name is read after the last '#'. Otherwise it is read after the first
    /// '#'. The name runs from just after that '#' to the next space, and the final argument tells
    /// the popup which side the player is on.
    /// </summary>
    public void checkMyFight(string matchLine)
    {

        if (matchLine.Contains(UserManager.INSTANCE.MY_HERO.name))
        {
            Debug.Log("AAAAAAAAAAAAAA:" + matchLine);

            if (matchLine.IndexOf(UserManager.INSTANCE.MY_HERO.name) < 10)
            {
                string myname = UserManager.INSTANCE.MY_HERO.name;
                int hashIndex = matchLine.LastIndexOf("#");
                string othername = matchLine.Substring(hashIndex + 1, matchLine.IndexOf(' ', hashIndex) - hashIndex);
                Debug.Log("Herrooooooooooooooooooo:" + othername);
                popupShowMatch.gameObject.SetActive(true);

                popupShowMatch.GetComponent<PopUpShowMatch>().setFightting(myname, othername, true);
            }
            else
            {
                string myname = UserManager.INSTANCE.MY_HERO.name;
                int hashIndex = matchLine.IndexOf("#");
                string othername = matchLine.Substring(hashIndex + 1, matchLine.IndexOf(' ', hashIndex) - hashIndex);
                Debug.Log("Herrooooooooooooooooooo:" + othername);
                popupShowMatch.gameObject.SetActive(true);

                popupShowMatch.GetComponent<PopUpShowMatch>().setFightting(myname, othername, false);
            }
        }



    }
    #endregion
}
