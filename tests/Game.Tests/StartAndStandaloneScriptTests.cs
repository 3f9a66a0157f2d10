/*
 * Tests that drive game scripts through EngineLoop, which spawns components and advances frames by
 * a given time, and check what they draw, send or destroy. Most tests run in-process on the Frame
 * base. The last one starts the host program as a child process, against a GameServer whose ports
 * come from the shipped settings, and scripts it over standard input. The Localize test points
 * Resources.root at a temporary folder, so it must restore the folder and reload the shipped
 * strings, because other tests read them through the same static calls.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class StartAndStandaloneScriptTests : Frame
{
    [Fact]
    public void AutoDestroyFadesTheFirstChildThenEndsTheObject()
    {
        // With destroyTime 2, the first child should be about half faded after 1 second, so its
        // alpha is 0.5 within 0.45 to 0.55. After 2.1 seconds in all, the object is gone.
        AutoDestroy fx = EngineLoop.Spawn<AutoDestroy>();
        fx.destroyTime = 2f;
        Run(1f);
        Assert.InRange(fx.transform.GetChild(0).renderer.material.GetColor("_Color").a, 0.45f, 0.55f);
        Run(1.1f);
        // Unity's overloaded == reports a destroyed object as null even while the reference is
        // still held.
        Assert.True(fx == null);
    }

    [Fact]
    public void LogIsKeptAcrossLevelsAndASecondOneEndsItself()
    {
        Log first = EngineLoop.Spawn<Log>();
        first.text = "hello";
        // The first Log must outlive the level load. The second, spawned after it, ends itself on
        // the next step and leaves Log.Instance on the first.
        EngineLoop.LoadLevel("Level1");
        Log second = EngineLoop.Spawn<Log>();
        EngineLoop.Step(0.02f);
        Assert.Same(first, Log.Instance);
        Assert.True(second == null);
        EngineLoop.Step(0.02f);
        // The frame after that draws the kept Log as a box titled Log and a label with its text.
        Assert.Equal(new[] { "Box Log", "Label hello" }, GUI.drawn);
    }

    [Fact]
    public void LocalizeReadsThePropertiesFileShippedWithTheGame()
    {
        Assert.Equal("Card Battle", Localize.getString("app.title"));
        Assert.Equal("Welcome, commander", Localize.getString("welcome"));
        Assert.Equal("Xin ch\u00e0o", Localize.getString("greeting"));
        // Lines starting with # are comments in the properties file, so even the exact comment
        // text is no key and yields the same ??? fallback as an unknown key.
        Assert.Equal("???", Localize.getString("# Strings that Localize.getString reads (a properties file)."));
        Assert.Equal("???", Localize.getString("no.such.key"));

        string shipped = Resources.root;
        Resources.root = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(Resources.root, "edited.txt"), "a=1\na=2\ncut=\\u00e\nlast=3\n");
        Assert.True(Localize.initI18nSupport("edited"));
        Assert.Equal(new[] { "2", "???", "3" }, new[] { Localize.getString("a"), Localize.getString("cut"), Localize.getString("last") });
        // This restores the shipped folder and reloads its strings; without it, later tests would
        // read the edited file.
        Resources.root = shipped;
        Localize.initI18nSupport();
    }

    [Fact]
    public void GodViewEvaluatesOneOperator()
    {
        // Each template has x and y replaced by the given numbers and at most one operator
        // applied: 3+4 gives 7, 3-4 gives -1 and 3*4 gives 12. Text with no operator, such as and,
        // only has the values put in.
        Assert.Equal("7", GodView.Evaluate("{x+y}", 3, 4));
        Assert.Equal("-1", GodView.Evaluate("{x-y}", 3, 4));
        Assert.Equal("12", GodView.Evaluate("{x*y}", 3, 4));
        Assert.Equal("3 and 4", GodView.Evaluate("{x and y}", 3, 4));
    }

    [Fact]
    public void GodViewClosesOnATapOnItselfAndGivesWayToANewOne()
    {
        GodView first = EngineLoop.Spawn<GodView>();
        // A tap that picks some other object leaves the view open.
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = new GameObject("elsewhere") });
        EngineLoop.Step(0.02f);
        Assert.False(first == null);
        // Spawning a second view ends the first on the next step. A tap on the second view's own
        // object then closes it.
        GodView second = EngineLoop.Spawn<GodView>();
        EngineLoop.Step(0.02f);
        Assert.True(first == null);
        EasyTouch.RaiseSimpleTap(new Gesture { pickObject = second.gameObject });
        EngineLoop.Step(0.02f);
        Assert.True(second == null);
    }

    [Fact]
    public void TheStartLogsInChoosesTheServerAndShowsTheMainMenuWhoseButtonsLeadToTheirScreens()
    {
        string settings = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "settings"));
        // The port is the digits after the first colon of the server entry. The GameServer's
        // second number is the digits after the second colon of the bundles entry.
        int port = int.Parse(System.Text.RegularExpressions.Regex.Match(settings, @"server=[^:]*:(\d+)").Groups[1].Value);
        GameServer server = new GameServer(port, int.Parse(System.Text.RegularExpressions.Regex.Match(settings, @"bundles=[^:]*:[^:]*:(\d+)").Groups[1].Value));
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "host.dll LoginScreen")
        {
            WorkingDirectory = System.AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // The finally stops the server even when starting the host or an assertion throws.
        try
        {
            using (Process host = Process.Start(start))
            {
                // frames x gives no number. The output is still expected to hold the host's
                // command list, and the later commands must run to a zero exit code.
                host.StandardInput.WriteLine("frames x");
                host.StandardInput.WriteLine("frames 60");
                host.StandardInput.WriteLine("show");
                host.StandardInput.WriteLine("click server 1");
                host.StandardInput.WriteLine("frames 150");
                host.StandardInput.WriteLine("show");
                host.StandardInput.WriteLine("click PvpScreen");
                host.StandardInput.WriteLine("click FreeArenaScreen");
                host.StandardInput.WriteLine("show");
                host.StandardInput.WriteLine("quit");
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // output pipe.
                string output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                Assert.Equal(0, host.ExitCode);
                Assert.Contains("commands: tap NAME", output);
                Assert.Contains("  server 1: Server 1", output);
                Assert.Contains("Send >>>>>>> 10013", output);
                // Piece 1 is the text between the first and second Box Log draws and must list the
                // main menu buttons. Piece 2 follows the second draw and must show the screen
                // reached through PvpScreen.
                string[] shown = output.Split("GUI Box Log");
                Assert.Contains("  CampaignScreen\n  EditDeckScreen\n  UpgradeItemScreen\n  InventorScreen\n  ClanScreenNew\n  MailScreen\n  TowerMainScreen\n  SettingScreen\n  DemonScreen\n  PvpScreen\n  events\n", shown[1]);
                Assert.Contains("\nFreeArenaScreen\n", shown[2]);
                Assert.DoesNotContain("Exception", output);
            }
        }
        finally { server.Stop(); }
    }
}
