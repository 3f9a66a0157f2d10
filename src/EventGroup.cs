/*
 * Drives an event panel whose tabs are numbered by the TAB constants. setTab shows the matching
 * content; for gift exchange and check-in it redraws from a cached array, or, when the cache is
 * null, shows LockScene and sends a request. Replies come back through the public get and receive
 * methods, which fill the shared scroll list from prefab templates or forward the data to the
 * prophet, lucky spin and secret shop components. currentTab and the two cached arrays are the
 * shared state. clear() resets all three, and refreshCurrentTab drops a cache so the next setTab
 * asks the server again.
 */
using System;
using UnityEngine;

public class EventGroup : MonoBehaviour
{
	public const int TABGIFTEXCHANGE = 1;

	public const int TABCHECKIN = 2;

	public const int TABPROPHET = 3;

	public const int TABLUCKY = 4;

	public const int TABTHONGBAO = 5;

	public const int TABSERCETSHOP = 6;

	public const int TABDOCU = 7;

	/// <summary>
	/// Tab buttons; the list fillers mark tabs[0] after gift exchange and tabs[1] after check-in.
	/// </summary>
	public EventTab[] tabs;

	/// <summary>
	/// One scroll list shared by the gift exchange, check-in and notice tabs. Each filler empties
	/// it before adding its own rows.
	/// </summary>
	public tk2dUIScrollableArea list;

	/// <summary>
	/// Last gift exchange data received; null means setTab must request it.
	/// </summary>
	private GiftExchangeData[] giftExchangeList;

	private CheckinGiftData[] checkinList;

	public EventProphet tabProphet;

	public EventLuckySpin tabLucky;

	public SecretShopGroup tabSecretShop;

	public tk2dUILayout eventGiftExchangeItem;

	public tk2dUILayout eventCheckinGiftItem;

	public tk2dUILayout eventThongBao;

	public tk2dTextMesh textCheckin;

	/// <summary>
	/// -1 means no tab is chosen yet, which is also the state clear() restores.
	/// </summary>
	public int currentTab = -1;

	/// <summary>
	/// Day count from the last check-in reply, kept so the cached list can be redrawn with its
	/// header text.
	/// </summary>
	private int countCheckin;

	public PopupRotateFinish popupGetReward;

	public EventSoundEffect sound;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		// Only a group with no tab chosen marks tabs[4] on enable; a group reopened with a tab
		// still set keeps it.
		if (this.currentTab == -1)
		{
			this.tabs[4].setSeclect();
			this.tabs[4].setSelectIcon(true);
		}
	}

	public void setTab(int tabIndex)
	{
		switch (tabIndex)
		{
		case TABGIFTEXCHANGE:
			this.currentTab = TABGIFTEXCHANGE;
			if (this.textCheckin != null)
			{
				this.textCheckin.gameObject.SetActive(false);
			}
			this.showList();
			// Gift exchange rows are spaced 5 apart and check-in rows 35. The spacing is set on
			// each switch because both tabs share the list.
			this.list.contentContainer.GetComponent<tk2dUILayoutContainerSizer>().spacing = 5f;
			// With no cache, the lock screen covers input and the list is drawn when the reply
			// calls getListEventGiftExchange, which also stores the array as the cache.
			if (this.giftExchangeList == null)
			{
				LockScene.Instance.gameObject.SetActive(true);
				PacketController.Event_Gift_Show();
				return;
			}
			this.getListEventGiftExchange(this.giftExchangeList);
			return;
		case TABCHECKIN:
			this.currentTab = TABCHECKIN;
			this.showList();
			this.list.contentContainer.GetComponent<tk2dUILayoutContainerSizer>().spacing = 35f;
			if (this.checkinList == null)
			{
				LockScene.Instance.gameObject.SetActive(true);
				PacketController.Event_Checkin_Show();
				return;
			}
			this.getListEventCheckin(this.countCheckin, this.checkinList);
			return;
		case TABPROPHET:
			this.currentTab = TABPROPHET;
			this.showList();
			// The prophet, lucky spin and secret shop tabs request fresh data on every switch;
			// nothing is cached for them.
			LockScene.Instance.gameObject.SetActive(true);
			PacketController.Event_Profecy_Show();
			return;
		case TABLUCKY:
			this.currentTab = TABLUCKY;
			this.showList();
			LockScene.Instance.gameObject.SetActive(true);
			PacketController.Event_BoxLucky_Show();
			return;
		case TABTHONGBAO:
			if (this.textCheckin != null)
			{
				this.textCheckin.gameObject.SetActive(false);
			}
			this.currentTab = TABTHONGBAO;
			this.showList();
			this.getListThongbao();
			return;
		case TABSERCETSHOP:
			this.currentTab = TABSERCETSHOP;
			this.showList();
			LockScene.Instance.gameObject.SetActive(true);
			PacketController.Event_GetSecretShopData();
			return;
		case TABDOCU:
			this.currentTab = TABDOCU;
			// This tab only shows a message and leaves the visible content as it was, since
			// showList is not called.
			ThongBao.Instance.ShowInfo(LanguageManager.GetText("delayVersion"));
			return;
		default:
			return;
		}
	}

	public void refreshCurrentTab()
	{
		// Dropping the cache forces setTab to send a request. Other tabs already request each
		// time, and -1 reaches setTab's default case and does nothing.
		switch (this.currentTab)
		{
		case TABGIFTEXCHANGE:
			this.giftExchangeList = null;
			break;
		case TABCHECKIN:
			this.checkinList = null;
			break;
		}
		this.setTab(this.currentTab);
	}

	public void showList()
	{
		if (this.list != null)
		{
			// The list is visible for tabs 1 and 2, and also for -1; it is switched on again below
			// for tab 5.
			this.list.gameObject.SetActive(this.currentTab <= TABCHECKIN);
		}
		if (this.tabProphet != null)
		{
			this.tabProphet.gameObject.SetActive(this.currentTab == TABPROPHET);
		}
		if (this.tabLucky != null)
		{
			this.tabLucky.gameObject.SetActive(this.currentTab == TABLUCKY);
		}
		if (this.list != null && this.currentTab == TABTHONGBAO)
		{
			this.list.gameObject.SetActive(true);
		}
		if (this.tabSecretShop != null)
		{
			this.tabSecretShop.gameObject.SetActive(this.currentTab == TABSERCETSHOP);
		}
	}

	public void getListEventGiftExchange(GiftExchangeData[] listGiftExchange)
	{
		this.giftExchangeList = listGiftExchange;
		int childIndex = 0;
		// Object.Destroy is deferred to the end of the frame, so childCount does not shrink during
		// the loop and index-based removal reaches every child.
		while (childIndex < this.list.ContentLayoutContainer.transform.childCount)
		{
			UnityEngine.Object.Destroy(this.list.ContentLayoutContainer.transform.GetChild(childIndex).gameObject);
			childIndex++;
		}
		// The container's layoutItems list is separate from the transform children, so it is
		// emptied as well before new rows are appended.
		this.list.ContentLayoutContainer.layoutItems.RemoveRange(0, this.list.ContentLayoutContainer.ItemCount);
		for (int i = 0; i < listGiftExchange.Length; i++)
		{
			// The template is moved to the container's depth before cloning, so each copy is
			// created at that z. The template itself keeps the new z.
			Vector3 position = this.eventGiftExchangeItem.transform.position;
			position.z = this.list.ContentLayoutContainer.transform.position.z;
			this.eventGiftExchangeItem.transform.position = position;
			tk2dUILayout layout = UnityEngine.Object.Instantiate(this.eventGiftExchangeItem) as tk2dUILayout;
			EventGiftExchangeItem component = layout.GetComponent<EventGiftExchangeItem>();
			component.setInfo(listGiftExchange[i]);
			// Adding at ItemCount appends, so rows keep the order of the array.
			this.list.ContentLayoutContainer.AddLayoutAtIndex(layout, tk2dUILayoutItem.FixedSizeLayoutItem(), this.list.ContentLayoutContainer.ItemCount);
			layout.gameObject.SetActive(true);
		}
		this.tabs[0].setSelectIcon(true);
	}

	public void getExchangeItem(int exchangeId)
	{
		// Only the first row whose id matches is updated, and no match changes nothing.
		// GetComponentsInChildren skips inactive rows by default.
		EventGiftExchangeItem[] componentsInChildren = this.list.ContentLayoutContainer.GetComponentsInChildren<EventGiftExchangeItem>();
		foreach (EventGiftExchangeItem item in componentsInChildren)
		{
			if (item.getItem().id == exchangeId)
			{
				item.setExchangeItem();
				break;
			}
		}
	}

	public void getListEventCheckin(int countCheckin, CheckinGiftData[] listCheckin)
	{
		int childIndex = 0;
		while (childIndex < this.list.ContentLayoutContainer.transform.childCount)
		{
			UnityEngine.Object.Destroy(this.list.ContentLayoutContainer.transform.GetChild(childIndex).gameObject);
			childIndex++;
		}
		this.list.ContentLayoutContainer.layoutItems.RemoveRange(0, this.list.ContentLayoutContainer.ItemCount);
		this.countCheckin = countCheckin;
		if (this.textCheckin != null)
		{
			this.textCheckin.gameObject.SetActive(true);
			// The header places the check-in day count between two localised texts.
			this.textCheckin.text = LanguageManager.GetText("eventCheckinText1") + " " + countCheckin.ToString() + " " + LanguageManager.GetText("textDay");
		}
		this.checkinList = listCheckin;
		for (int i = 0; i < this.checkinList.Length; i++)
		{
			Vector3 position = this.eventCheckinGiftItem.transform.position;
			position.z = this.list.ContentLayoutContainer.transform.position.z;
			this.eventCheckinGiftItem.transform.position = position;
			tk2dUILayout layout = UnityEngine.Object.Instantiate(this.eventCheckinGiftItem) as tk2dUILayout;
			EventCheckinGiftItem component = layout.GetComponent<EventCheckinGiftItem>();
			component.setItem(this.checkinList[i]);
			this.list.ContentLayoutContainer.AddLayoutAtIndex(layout, tk2dUILayoutItem.FixedSizeLayoutItem(), this.list.ContentLayoutContainer.ItemCount);
			layout.gameObject.SetActive(true);
		}
		this.tabs[1].setSelectIcon(true);
	}

	public void setListScroll(bool isScroll)
	{
		this.list.allowSwipeScrolling = isScroll;
	}

	public void getReceiveCheckinGift(int countday)
	{
		EventCheckinGiftItem[] componentsInChildren = this.list.ContentLayoutContainer.GetComponentsInChildren<EventCheckinGiftItem>();
		foreach (EventCheckinGiftItem item in componentsInChildren)
		{
			// Rows are matched by their day value, not by their position in the list.
			if (item.getItem().day == countday)
			{
				item.setReceive(1);
				break;
			}
		}
	}

	public void getProphetShow(int isReceive, string time, int en, int r1, int r2)
	{
		// Any value other than 1 turns the receive button off.
		this.tabProphet.setButtonReceive(isReceive == 1);
		this.tabProphet.setTime(time);
		this.tabProphet.setInfo(en, r1, r2);
	}

	public void getProphetEnergy(int currentTime)
	{
		this.tabProphet.getEnergy(currentTime);
	}

	public void getListThongbao()
	{
		int childIndex = 0;
		while (childIndex < this.list.ContentLayoutContainer.transform.childCount)
		{
			UnityEngine.Object.Destroy(this.list.ContentLayoutContainer.transform.GetChild(childIndex).gameObject);
			childIndex++;
		}
		this.list.ContentLayoutContainer.layoutItems.RemoveRange(0, this.list.ContentLayoutContainer.ItemCount);
		int i = 0;
		// Notices come from TempData.listThongBao rather than a parameter, so setTab draws them
		// without a request; no tab icon is marked here.
		while (i < TempData.listThongBao.Count)
		{
			Vector3 position = this.eventThongBao.transform.position;
			position.z = this.list.ContentLayoutContainer.transform.position.z;
			this.eventThongBao.transform.position = position;
			tk2dUILayout layout = UnityEngine.Object.Instantiate(this.eventThongBao) as tk2dUILayout;
			EventThongBao component = layout.GetComponent<EventThongBao>();
			component.setEventThongbao(TempData.listThongBao[i]);
			layout.gameObject.SetActive(true);
			this.list.ContentLayoutContainer.AddLayoutAtIndex(layout, tk2dUILayoutItem.FixedSizeLayoutItem(), this.list.ContentLayoutContainer.ItemCount);
			i++;
		}
	}

	public void clear()
	{
		// With both caches dropped, the next visit to either tab asks the server again.
		this.giftExchangeList = null;
		this.checkinList = null;
		int childIndex = 0;
		while (childIndex < this.list.ContentLayoutContainer.transform.childCount)
		{
			UnityEngine.Object.Destroy(this.list.ContentLayoutContainer.transform.GetChild(childIndex).gameObject);
			childIndex++;
		}
		this.list.ContentLayoutContainer.layoutItems.RemoveRange(0, this.list.ContentLayoutContainer.ItemCount);
		// Resetting to -1 lets the next OnEnable mark tabs[4] again.
		this.currentTab = -1;
	}

	public void receiveEventBoxLuckyShow(byte[] packetbody)
	{
		// The raw packet bytes are passed on unread to the BoxLuckyScript on the lucky spin tab;
		// the three methods below do the same for the other lucky spin replies.
		this.tabLucky.GetComponent<BoxLuckyScript>().EventBoxLuckyShow(packetbody);
	}

	public void receiveEventBoxLuckySubmit(byte[] packetbody)
	{
		this.tabLucky.GetComponent<BoxLuckyScript>().EventBoxLuckySubmit(packetbody);
	}

	public void receiveEventBoxLuckyRank(byte[] packetbody)
	{
		this.tabLucky.GetComponent<BoxLuckyScript>().EventBoxLuckyRank(packetbody);
	}

	public void receiveEventBoxLuckyBuy(byte[] packetbody)
	{
		this.tabLucky.GetComponent<BoxLuckyScript>().EventLuckyBuy(packetbody);
	}

	public void showMaterialInfo(int itemId, int count, int require)
	{
		this.popupGetReward.setShowExchangeMaterial(itemId, count, require);
	}

	public void showExchangeItemInfo(int itemId, int amount)
	{
		this.popupGetReward.setExchangeItemInfo(itemId, amount);
	}

	public void showCheckinRewardInfo(int itemId, int amount)
	{
		this.popupGetReward.setShowCheckinRewardInfo(itemId, amount);
	}

	public void setShowItemBoxLucky(int itemId, int amount, int indexbg)
	{
		this.tabLucky.GetComponent<BoxLuckyScript>().setShowItemBoxLucky(itemId, amount, indexbg);
	}

	public void setShowCardBoxLucky(int baseId)
	{
		this.tabLucky.GetComponent<BoxLuckyScript>().setShowCardBoxLucky(baseId);
	}

	public void hideEventGroup()
	{
		// Hiding is left to MainMenuScreen, whose Instance must exist when this is called.
		MainMenuScreen.Instance.hideEventGroup();
	}

	public void showEventDocu()
	{
		ThongBao.Instance.ShowInfo(LanguageManager.GetText("delayVersion"));
	}

	public void getListQuest(int currentComplete, int maxComplete, int time, SecretShopData[] listQuest)
	{
		// Secret shop replies are forwarded unchanged to the secret shop tab.
		this.tabSecretShop.getListQuest(currentComplete, maxComplete, time, listQuest);
	}

	public void getListShop(int f5time, SecretShopData[] listShopItem)
	{
		this.tabSecretShop.getListShop(f5time, listShopItem);
	}

	public void buySecretShopSuccess(int secretShopItemId)
	{
		this.tabSecretShop.buySecretShopItemSuccess(secretShopItemId);
	}

	public void receiveSecretQuestReward(int heroSecretShopMissionId)
	{
		this.tabSecretShop.receiveSecretQuestReward(heroSecretShopMissionId);
	}
}
