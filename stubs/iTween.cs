// Stand-in for the iTween script, which cannot be had here: Hash, MoveTo and ScaleFrom as the
// scripts call them. A tween is a component on its object, moved on by the engine's Update.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool scale, local, unscaled, running;
    float time, elapsed;
    Vector3 from, to;
    string easeType, oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    // Moves the object (its local position with isLocal) to x, y, z.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool local = args["isLocal"] is true;
        Vector3 now = local ? target.transform.localPosition : target.transform.position;
        Launch(target, args, false, local, now, Read(args, now));
    }

    // Sets the scale given at once and grows back to the object's own scale.
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 own = target.transform.localScale;
        target.transform.localScale = Read(args, own);
        Launch(target, args, true, true, target.transform.localScale, own);
    }

    static Vector3 Read(Hashtable args, Vector3 current) => new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
    static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    // A new tween of the same kind replaces the one still running on the object.
    static void Launch(GameObject target, Hashtable args, bool scale, bool local, Vector3 from, Vector3 to)
    {
        foreach (iTween old in target.components.OfType<iTween>().Where(t => t.scale == scale).ToList()) old.Stop();
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.local = local;
        tween.from = from;
        tween.to = to;
        tween.time = Number(args, "Time", 1);
        tween.unscaled = args["ignoretimescale"] is true;
        tween.easeType = args["EaseType"] as string;
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
        tween.running = true;
        tween.Step(0);
    }

    void Update()
    {
        if (running) Step(unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
    }

    void Step(float delta)
    {
        elapsed += delta;
        float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
        Vector3 value = t >= 1 ? to : from + (to - from) * (easeType == "easeOutBounce" ? Bounce(t) : t);
        if (scale) transform.localScale = value;
        else if (local) transform.localPosition = value;
        else transform.position = value;
        if (t < 1) return;
        Stop();
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }

    void Stop()
    {
        running = false;
        gameObject.components.Remove(this);
    }

    static float Bounce(float t)
    {
        if (t < 1 / 2.75f) return 7.5625f * t * t;
        if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
        if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
        return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
    }
}
