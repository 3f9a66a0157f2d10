// The start: does the engine's part and no more. It steps the frame loop at a fixed step, creates the
// objects the game keeps across levels, loads the level named on its command line and, on the login screen,
// types the account of its settings into the fields and connects to the server address in its settings
// (src/Resources/settings). Then it takes typed commands for a player's input: tap NAME, longtap NAME,
// click NAME, click NAME METHOD (the button a scene holds that sends METHOD to NAME), frames N, show, quit.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    const float Step = 1f / 30f;

    /// <summary>The objects the game keeps across levels, as its first scene holds them.</summary>
    public static readonly string[] Kept = { "Log", "ThreadControl", "AppController", "LockScene", "ThongBao", "LoadAssetFromAssetBundle", "SGNSDK", "PopupManager" };
    /// <summary>The game's own objects that keep themselves across levels: the energy timer and the one sound player.</summary>
    public static readonly string[] KeptByTheGame = { "EnergyCount", "SoundManager" };

    static int Main(string[] args)
    {
        string level = args.Length > 0 ? args[0] : "LoginScreen";
        foreach (string kept in Kept.Concat(KeptByTheGame)) EngineLoop.Spawn(kept, EngineLoop.FindType(kept));
        LockScene.Instance.LoadLevel(level);
        if (LoginScreen.Instance != null)
        {
            LoginScreen.Instance.usernameLabel.Text = AppController.setting("user");
            LoginScreen.Instance.passwordLabel.Text = AppController.setting("password");
            AppController.Instance.login();
        }

        BlockingCollection<string> input = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) input.Add(line);
            input.CompleteAdding();
        }) { IsBackground = true }.Start();

        while (!Application.isQuitting)
        {
            if (input.TryTake(out string line, (int)(Step * 1000)))
            {
                if (!Command(line.Trim())) break;
            }
            else if (input.IsCompleted) break;
            else EngineLoop.Step(Step);
        }
        return 0;
    }

    static bool Command(string line)
    {
        string[] parts = line.Split(new[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        switch (parts[0])
        {
            case "": return true;
            case "quit": return false;
            case "frames":
                if (!int.TryParse(arg, out int count)) goto default;
                for (int i = count; i > 0; i--)
                {
                    EngineLoop.Step(Step);
                    Thread.Sleep((int)(Step * 1000));
                }
                return true;
            case "show": Show(); return true;
            case "tap":
            case "longtap":
            case "click":
                GameObject target = GameObject.Find(arg);
                string method = null;
                int cut = arg.LastIndexOf(' ');
                if (target == null && cut > 0 && (target = GameObject.Find(arg.Substring(0, cut))) != null) method = arg.Substring(cut + 1);
                if (target == null) { Console.WriteLine("no object " + arg); return true; }
                if (method != null && parts[0] == "click") target.SendMessage(method, null, SendMessageOptions.RequireReceiver);
                else if (parts[0] == "tap")
                    EasyTouch.RaiseSimpleTap(new Gesture { pickObject = target, position = target.transform.position });
                else if (parts[0] == "longtap")
                    EasyTouch.RaiseLongTap(new Gesture { pickObject = target, position = target.transform.position });
                else if (target.GetComponents<tk2dUIItem>().Length > 0) target.GetComponents<tk2dUIItem>()[0].SimulateClick();
                else Console.WriteLine(arg + " has no UI item");
                EngineLoop.Step(Step);
                return true;
            default:
                Console.WriteLine("commands: tap NAME, longtap NAME, click NAME, click NAME METHOD, frames N, show, quit");
                return true;
        }
    }

    static void Show()
    {
        foreach (GameObject root in EngineLoop.Roots()) Show(root.transform, 0);
        foreach (string d in GUI.drawn) Console.WriteLine("GUI " + d);
    }

    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        string texts = string.Join(" | ", t.gameObject.GetComponents<tk2dTextMesh>().Select(m => m.text));
        Console.WriteLine(new string(' ', depth * 2) + t.name + (texts.Length > 0 ? ": " + texts : string.Empty));
        foreach (Transform c in t) Show(c, depth + 1);
    }
}
