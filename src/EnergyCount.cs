/*
 * Keeps one persistent object that counts down energy regeneration and several server-given timers
 * each frame, and pushes the results to whichever screen LockScene.currentScreen names. Server
 * values arrive through setEnergy, setTimeMine and setTimeLoria, which queue the matching apply
 * method through ThreadControl.QueueOnMainThread. Update then advances the counters with
 * Time.deltaTime. The same object also swaps screens: LoadLevel and ReloadLevel destroy the
 * current screen object and instantiate a new prefab from Resources under "Screen/", keeping
 * LockScene.currentScreen and currentScreenObject in step.
 */
using System;
using System.Collections;
using UnityEngine;

public class EnergyCount : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake; any later copy destroys itself, so Instance points at the surviving
	/// object.
	/// </summary>
	private static EnergyCount instance;

	private float timeBossCount;

	private float timeCDCount;

	private float timeMineCount;

	public float timeLoria;

	private int energyCount;

	private int inerval_time;

	private int time_second;

	/// <summary>
	/// Set from the server in applyEnergy and raised by the regeneration tick in Update.
	/// </summary>
	private int currentEnergy;

	/// <summary>
	/// Points added per tick. It stays 0 until applyEnergy sets it to 1, so ticks before the first
	/// server reply add nothing.
	/// </summary>
	private int energyAmount;

	/// <summary>
	/// Seconds counted toward the next tick. It is reset to 0 on each tick and on each server
	/// update.
	/// </summary>
	private float energyCountTime;

	/// <summary>
	/// Length of the current tick in seconds: first the server's remaining time, then 600 after
	/// every tick, and 0 once energy is full.
	/// </summary>
	private float energyTiming;

	public GameObject quitObject;

	public static EnergyCount Instance
	{
		get
		{
			return EnergyCount.instance;
		}
	}

	public void Reset()
	{
		this.timeBossCount = 0f;
		this.timeCDCount = 0f;
		this.timeMineCount = 0f;
		this.timeLoria = 0f;
		this.energyCount = 0;
		this.inerval_time = 0;
		this.time_second = 0;
		this.currentEnergy = 0;
		this.energyAmount = 0;
		this.energyCountTime = 0f;
		this.energyTiming = 0f;
	}

	private void Awake()
	{
		if (EnergyCount.instance != null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			EnergyCount.instance = this;
			// Keeps the counters running across Application.LoadLevel, which LoadLevel uses for
			// LoginScreen.
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
	}

	private void Start()
	{
		PacketController.Query_Energy_Update();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.quitObject.SetActive(!this.quitObject.activeSelf);
		}
		// Regeneration runs only below the maximum. Example: applyEnergy(5, 10, 120) gives 6 after
		// 120 s, then one more every 600 s until 10, where energyTiming drops to 0 and the
		// countdown stops.
		if (this.currentEnergy < TempData.maxEnergys)
		{
			string currentScreen = LockScene.currentScreen;
			this.energyCountTime += Time.deltaTime;
			if (this.energyCountTime > this.energyTiming)
			{
				this.energyTiming = 600f;
				// Energy is added up to TempData.maxEnergys and no further.
				this.currentEnergy = Math.Min(this.currentEnergy + this.energyAmount, TempData.maxEnergys);
				if (currentScreen.Equals("MainMenuScreen"))
				{
					MainMenuScreen.Instance.setEN(this.currentEnergy);
				}
				else if (currentScreen.Equals("CampaignScreen"))
				{
					CampaignScreen.Instance.setEN(this.currentEnergy);
				}
				else if (currentScreen.Equals("WorldScreen"))
				{
					WorldScreen.Instance.setEN(this.currentEnergy);
				}
				else if (currentScreen.Equals("Tuantra"))
				{
					Tuantra.Instance.setEN(this.currentEnergy.ToString());
				}
				this.energyCountTime = 0f;
				if (this.currentEnergy >= TempData.maxEnergys)
				{
					this.energyTiming = 0f;
				}
			}
			// The remaining time is redrawn every frame, not only on a tick, so the label counts
			// down continuously.
			if (currentScreen.Equals("MainMenuScreen"))
			{
				MainMenuScreen.Instance.setEnergyTime(TempData.convertTimeToString(this.energyTiming - this.energyCountTime, false));
			}
			else if (currentScreen.Equals("WorldScreen"))
			{
				WorldScreen.Instance.setEnergyTime(TempData.convertTimeToString(this.energyTiming - this.energyCountTime, false));
			}
		}
		// Boss and cooldown timers count only while positive. The clamp to 0 lets the label update
		// once more showing zero before this branch stops running.
		if (this.timeBossCount > 0f)
		{
			this.timeBossCount -= Time.deltaTime;
			if (this.timeBossCount < 0f)
			{
				this.timeBossCount = 0f;
			}
			this.setTextTimeBoss();
		}
		if (this.timeCDCount > 0f)
		{
			this.timeCDCount -= Time.deltaTime;
			if (this.timeCDCount < 0f)
			{
				this.timeCDCount = 0f;
			}
			this.setTextTimeCD();
		}
		// The mine indicator is enabled on every frame with time left. It is disabled when the
		// count crosses zero and again on every frame it sits at zero.
		if (this.timeMineCount > 0f)
		{
			if (MainMenuScreen.Instance != null)
			{
				MainMenuScreen.Instance.setTimeMineEnable();
			}
			this.timeMineCount -= Time.deltaTime;
			if (this.timeMineCount < 0f)
			{
				this.timeMineCount = 0f;
				if (MainMenuScreen.Instance != null)
				{
					MainMenuScreen.Instance.setTimeMineDisable();
				}
			}
			this.setTextTimeMine();
		}
		else
		{
			this.timeMineCount = 0f;
			if (MainMenuScreen.Instance != null)
			{
				MainMenuScreen.Instance.setTimeMineDisable();
			}
		}
		if (this.timeLoria > 0f)
		{
			// The Loria indicator is switched on only in the last 300 seconds of its timer.
			if (MainMenuScreen.Instance != null && this.timeLoria < 300f)
			{
				MainMenuScreen.Instance.setTimeLoriaEnable();
			}
			this.timeLoria -= Time.deltaTime;
			if (this.timeLoria < 0f)
			{
				this.timeLoria = 0f;
				if (MainMenuScreen.Instance != null)
				{
					MainMenuScreen.Instance.setTimeLoriaDisable();
				}
			}
			this.setTextTimeLoria();
		}
		else
		{
			this.timeLoria = 0f;
			if (MainMenuScreen.Instance != null)
			{
				MainMenuScreen.Instance.setTimeLoriaDisable();
			}
		}
	}

	public void setEnergy(int energy, int maxEnergy, int energyTime)
	{
		// Unity objects may only be used on the main thread, so the values are captured in a
		// closure and applied later by ThreadControl. Callers see no change until that queue runs.
		ThreadControl.QueueOnMainThread(() => this.applyEnergy(energy, maxEnergy, energyTime));
	}

	public int getEnergy()
	{
		return this.currentEnergy;
	}

	public int getEnergyCountTime()
	{
		// Whole seconds to the next point, truncated. When energy is full, both fields are 0, so
		// this returns 0.
		return (int)(this.energyTiming - this.energyCountTime);
	}

	public int getTimeBossCount()
	{
		return (int)this.timeBossCount;
	}

	public int getTimeMine()
	{
		return 1;
	}

	public void setTimeBoss(int time)
	{
		this.timeBossCount = time;
		// Update skips timers that are not positive, so a zero is written to the label here;
		// otherwise the label would keep its last value.
		if (time == 0)
		{
			this.setTextTimeBoss();
		}
	}

	public void setTimeCD(int time)
	{
		this.timeCDCount = time;
		if (time == 0)
		{
			this.setTextTimeCD();
		}
	}

	public float getTimeCD()
	{
		return this.timeCDCount;
	}

	public void setTimeMine(int time, int page)
	{
		ThreadControl.QueueOnMainThread(() => this.applyTimeMine(time, page));
	}

	public void setTimeLoria(int time)
	{
		ThreadControl.QueueOnMainThread(() => this.applyTimeLoria(time));
	}

	public void setTextTimeBoss()
	{
		if (DemonScreen.Instance != null)
		{
			// The DemonScreen label is updated only when TempData.storeIndex is 1, while the main
			// menu label is updated whenever that screen exists.
			if (TempData.storeIndex == 1)
			{
				DemonScreen.Instance.setTimeBoss(TempData.convertTimeToString(this.timeBossCount, true));
			}
		}
		if (MainMenuScreen.Instance != null)
		{
			MainMenuScreen.Instance.setTimeBoss(TempData.convertTimeToString(this.timeBossCount, true));
		}
	}

	public void setTextTimeCD()
	{
		if (DemonScreen.Instance != null)
		{
			DemonScreen.Instance.setTimeCD(TempData.convertTimeToString(this.timeCDCount, false));
		}
	}

	public void setTextTimeMine()
	{
		if (MainMenuScreen.Instance != null)
		{
			MainMenuScreen.Instance.setTimeMine(TempData.convertTimeToString(this.timeMineCount, false));
		}
	}

	public void setTextTimeLoria()
	{
		if (PvpScreen.Instance != null)
		{
			if (this.timeLoria > 0f)
			{
				PvpScreen.Instance.setTimeLoria(TempData.convertTimeToString(this.timeLoria, true));
				return;
			}
			// With no time left, the PvP label is cleared rather than showing zero.
			PvpScreen.Instance.setTimeLoria(string.Empty);
		}
	}

	public void ReloadLevel()
	{
		base.StartCoroutine(this.reloadCurrentScreen());
	}

	private IEnumerator reloadCurrentScreen()
	{
		base.gameObject.SetActive(true);
		if (LockScene.currentScreen.Equals("LoginScreen"))
		{
			// LoginScreen is loaded as a whole Unity scene rather than a prefab, and the coroutine
			// ends there.
			Application.LoadLevel(LockScene.currentScreen);
			yield break;
		}
		UnityEngine.Object.Destroy(LockScene.currentScreenObject);
		// Object.Destroy takes effect at the end of the frame, so waiting lets the old screen go
		// before the replacement is created.
		yield return new WaitForEndOfFrame();
		// A WarScreen is never rebuilt directly, and players below level 11 are also sent back to
		// the main menu.
		if (LockScene.currentScreen.Equals("WarScreen") || PlayerData.level < 11)
		{
			WarScreen.getFirstStar = false;
			LockScene.currentScreen = "MainMenuScreen";
			LockScene.Instance.SetGray();
		}
		LockScene.currentScreenObject = (UnityEngine.Object.Instantiate(Resources.Load("Screen/" + LockScene.currentScreen)) as GameObject);
		// Frees assets that only the destroyed screen held.
		Resources.UnloadUnusedAssets();
	}

	public void LoadLevel(string levelName)
	{
		LockScene.Instance.gameObject.SetActive(true);
		// Recorded before currentScreen changes at the end, so lastScreen names the screen being
		// left.
		LockScene.lastScreen = LockScene.currentScreen;
		if (levelName.Equals("LoginScreen"))
		{
			Application.LoadLevel(levelName);
		}
		else if (levelName.Equals("DemonScreen"))
		{
			// An existing DemonScreen is reused by reactivating it instead of loading its prefab
			// again.
			if (DemonScreen.Instance != null)
			{
				DemonScreen.Instance.gameObject.SetActive(true);
				UnityEngine.Object.Destroy(LockScene.currentScreenObject);
				LockScene.currentScreenObject = DemonScreen.Instance.gameObject;
				Resources.UnloadUnusedAssets();
			}
			else
			{
				UnityEngine.Object.Destroy(LockScene.currentScreenObject);
				LockScene.currentScreenObject = (UnityEngine.Object.Instantiate(Resources.Load("Screen/" + levelName)) as GameObject);
				Resources.UnloadUnusedAssets();
			}
		}
		else
		{
			// Leaving an active DemonScreen only hides it, keeping it for the next visit; any
			// other current screen object is destroyed.
			if (DemonScreen.Instance != null && DemonScreen.Instance.gameObject.activeSelf)
			{
				DemonScreen.Instance.gameObject.SetActive(false);
			}
			else
			{
				UnityEngine.Object.Destroy(LockScene.currentScreenObject);
			}
			LockScene.currentScreenObject = (UnityEngine.Object.Instantiate(Resources.Load("Screen/" + levelName)) as GameObject);
			Resources.UnloadUnusedAssets();
		}
		LockScene.currentScreen = levelName;
	}

	/// <summary>Packet 60's values, in the order the packet gives them: the energy, its maximum, and the seconds to the next point.</summary>
	private void applyEnergy(int energy, int maxEnergy, int energyTime)
	{
		this.currentEnergy = energy;
		TempData.maxEnergys = maxEnergy;
		this.energyTiming = energyTime;
		this.energyCountTime = 0f;
		this.energyAmount = 1;
		// Screens without an energy label are skipped, and each branch needs that screen's
		// Instance to exist.
		if (LockScene.currentScreen.Equals("MainMenuScreen"))
		{
			MainMenuScreen.Instance.setEN(this.currentEnergy);
		}
		else if (LockScene.currentScreen.Equals("CampaignScreen"))
		{
			CampaignScreen.Instance.setEN(this.currentEnergy);
		}
		else if (LockScene.currentScreen.Equals("WorldScreen"))
		{
			WorldScreen.Instance.setEN(this.currentEnergy);
		}
		else if (LockScene.currentScreen.Equals("Tuantra"))
		{
			Tuantra.Instance.setEN(this.currentEnergy.ToString());
		}
	}

	private void applyTimeMine(int time, int page)
	{
		this.timeMineCount = time;
		// The label is refreshed here because Update redraws it only on frames where the timer is
		// positive.
		this.setTextTimeMine();
	}

	private void applyTimeLoria(int time)
	{
		this.timeLoria = time;
		this.setTextTimeLoria();
	}
}
