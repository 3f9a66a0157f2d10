// Stand-in for iTween: MoveTo, MoveBy, RotateTo, ValueTo and ShakePosition run over time in the
// engine stand-in's frame loop (linear, whatever the ease), with loops, delay, onupdate and oncomplete
// sent by name. MoveBy adds its amount bit by bit, so a position set meanwhile is moved on, not undone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutQuint }
    public enum LoopType { none, loop, pingPong }

    static readonly List<iTween> running = new List<iTween>();
    readonly GameObject target;
    readonly Hashtable args;
    readonly string kind;
    readonly float duration, delay;
    readonly bool local;
    Vector3 from, to, moved;
    float elapsed;
    bool forward = true, begun;

    iTween(GameObject target, Hashtable args, string kind)
    {
        this.target = target;
        this.args = args;
        this.kind = kind;
        duration = Number("time", 1f);
        delay = Number("delay", 0f);
        local = args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) h[((string)pairs[i]).ToLowerInvariant()] = pairs[i + 1];
        return h;
    }

    float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

    Vector3 Axes(Vector3 start, string whole)
    {
        if (args.ContainsKey(whole)) return args[whole] is Transform t ? (local ? t.localPosition : t.position) : (Vector3)args[whole];
        return new Vector3(Number("x", start.x), Number("y", start.y), Number("z", start.z));
    }

    static void Start(GameObject target, Hashtable args, string kind)
    {
        if (target == null) return;
        running.RemoveAll(t => t.target == target && t.kind == kind);
        running.Add(new iTween(target, args, kind));
    }

    public static void MoveTo(GameObject target, Hashtable args) { Start(target, args, "move"); }
    public static void MoveBy(GameObject target, Hashtable args) { Start(target, args, "moveby"); }
    public static void RotateTo(GameObject target, Hashtable args) { Start(target, args, "rotate"); }
    public static void ValueTo(GameObject target, Hashtable args) { Start(target, args, "value"); }
    public static void ShakePosition(GameObject target, Hashtable args) { Start(target, args, "shake"); }
    internal static void StopAll(GameObject target) { running.RemoveAll(t => t.target == (object)target); }

    void Begin()
    {
        Transform tr = target.transform;
        Vector3 position = local ? tr.localPosition : tr.position;
        switch (kind)
        {
            case "move": from = position; to = Axes(position, "position"); break;
            case "moveby": to = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0)); break;
            case "rotate": from = tr.localEulerAngles; to = Axes(from, "rotation"); break;
            case "value": from = new Vector3(Number("from", 0), 0, 0); to = new Vector3(Number("to", 0), 0, 0); break;
            case "shake": from = position; to = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0)); break;
        }
    }

    void Apply(float p)
    {
        Transform tr = target.transform;
        Vector3 v = from + (to - from) * p;
        switch (kind)
        {
            case "move":
                if (local) tr.localPosition = v; else tr.position = v;
                break;
            case "moveby":
                Vector3 step = to * p - moved;
                moved = to * p;
                if (local) tr.localPosition = tr.localPosition + step; else tr.position = tr.position + step;
                break;
            case "rotate": tr.localEulerAngles = v; break;
            case "value": Send("onupdate", v.x); break;
            case "shake":
                Vector3 shake = p >= 1f ? Vector3.zero : Vector3.Scale(to, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - p);
                if (local) tr.localPosition = from + shake; else tr.position = from + shake;
                break;
        }
    }

    void Send(string message, object value)
    {
        if (!args.ContainsKey(message)) return;
        GameObject receiver = args.ContainsKey(message + "target") ? (GameObject)args[message + "target"] : target;
        object param = args.ContainsKey(message + "params") ? args[message + "params"] : value;
        if (receiver != null) receiver.SendMessage((string)args[message], param, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Moves every running tween on by dt seconds (called by the frame loop).</summary>
    internal static void StepAll(float dt)
    {
        foreach (iTween t in running.ToList())
        {
            if (t.target == null) { running.Remove(t); continue; }
            t.elapsed += dt;
            if (t.elapsed < t.delay) continue;
            if (!t.begun) { t.begun = true; t.Begin(); }
            // Progress follows time linearly because easetype is never read; iTween instead shapes
            // it by the easetype argument, using easeOutExpo when none is given. With time 2,
            // delay 0.5 and elapsed 1.5, p is (1.5 - 0.5) / 2 = 0.5.
            float p = t.duration <= 0f ? 1f : Mathf.Clamp01((t.elapsed - t.delay) / t.duration);
            t.Apply(t.forward ? p : 1f - p);
            if (p < 1f) continue;
            LoopType loop = t.args.ContainsKey("looptype") ? (LoopType)t.args["looptype"] : LoopType.none;
            if (loop == LoopType.none)
            {
                running.Remove(t);
                t.Send("oncomplete", null);
            }
            else
            {
                t.elapsed = t.delay;
                if (loop == LoopType.pingPong) t.forward = !t.forward;
            }
        }
    }
}
