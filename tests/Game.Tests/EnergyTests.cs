/*
 * Checks the energy timer EnergyCount and the countdown labels it drives on the main menu, demon
 * and PvP screens, all read after frames stepped by Run. EnergyTests starts from a connected login
 * and a request of type 60. CountdownTests runs without a connection and sets the timers directly.
 */
using UnityEngine;
using Xunit;

public class EnergyTests : Online
{
    [Fact]
    public void TheMainMenuOpensWithTheEnergyGotAtLoginWhichRisesEachIntervalUpToTheMaximum()
    {
        Connect();
        LockScene.currentScreen = "LoginScreen";
        EnergyCount energy = EnergyCount.Instance;
        // Frame keeps the timer disabled; enabling it makes its next frame send request 60.
        energy.enabled = true;
        EngineLoop.Step(0.02f);
        Assert.Equal(60, Request().type);
        Until(() => energy.getEnergy() == 40);
        LockScene.Instance.LoadLevel("MainMenuScreen");
        MainMenuScreen menu = MainMenuScreen.Instance;
        EngineLoop.Step(0.02f);
        Assert.Equal("40", menu.energyLabel.text);
        // Reply 60 sets energy 10 and maximum 12. The label reads "00:04" after the two frames
        // Send runs, since 5 s minus 0.04 s shows as 4 whole seconds.
        Send(60, 10, 12, 5);
        Assert.Equal("10", menu.energyLabel.text);
        Assert.Equal("00:04", menu.energyTimeLabel.text);
        Run(5.5f);
        Assert.Equal("11", menu.energyLabel.text);
        // Once those 5 s pass, one point is added and the next interval starts at 10 minutes,
        // shown as 09:59.
        Assert.Equal("09:59", menu.energyTimeLabel.text);
        Run(600);
        Assert.Equal("12", menu.energyLabel.text);
        Run(600);
        // After reaching 12, another 600 s adds nothing, so the maximum holds.
        Assert.Equal(12, energy.getEnergy());

        // The first Escape leaves quitObject hidden; only the second press shows it.
        Input.PressKey(KeyCode.Escape);
        EngineLoop.Step(0.02f);
        Assert.False(energy.quitObject.activeSelf);
        Input.PressKey(KeyCode.Escape);
        EngineLoop.Step(0.02f);
        Assert.True(energy.quitObject.activeSelf);
        Scene.NoErrors();
    }
}

public class CountdownTests : Offline
{
    [Fact]
    public void BossCooldownMineAndLoriaCountdownsReachZero()
    {
        MainMenuScreen menu = EngineLoop.Spawn<MainMenuScreen>();
        DemonScreen demon = EngineLoop.Spawn<DemonScreen>();
        PvpScreen pvp = EngineLoop.Spawn<PvpScreen>();
        TempData.storeIndex = 1;
        TempData.maxEnergys = 0;
        EnergyCount energy = EnergyCount.Instance;
        energy.enabled = true;
        energy.setTimeBoss(3);
        energy.setTimeCD(2);
        LockScene.currentScreen = "MainMenuScreen";
        // The mine label counts down from this packet's 4: 4 minus 0.9 s shows as "00:03".
        Send(2009, 4, 1);
        energy.setTimeLoria(200);
        // After 0.9 s, boss 3 shows as "0:00:02", cooldown 2 as "00:01", and Loria 200, now 199.1,
        // as "0:03:19".
        Run(0.9f);
        Assert.Equal("0:00:02", demon.timeBossLabel.text);
        Assert.Equal("0:00:02", menu.timeBossLabel.text);
        Assert.Equal("00:01", demon.timeCDLabel.text);
        Assert.True(menu.timeMine.activeSelf);
        Assert.Equal("00:03", menu.timeMineLabel.text);
        Assert.True(menu.timeLoria.activeSelf);
        Assert.Equal("0:03:19", pvp.timeLoriaLabel.text);
        // 200 s outlasts every timer, so the mine and Loria parts hide and the Loria label is
        // cleared.
        Run(200);
        Assert.Equal("0:00:00", demon.timeBossLabel.text);
        Assert.Equal("00:00", demon.timeCDLabel.text);
        Assert.Equal("00:00", menu.timeMineLabel.text);
        Assert.False(menu.timeMine.activeSelf);
        Assert.False(menu.timeLoria.activeSelf);
        Assert.Equal(string.Empty, pvp.timeLoriaLabel.text);
        Scene.NoErrors();
    }
}
