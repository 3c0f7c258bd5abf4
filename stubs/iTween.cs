// Stand-in for the iTween tweening script: a small working replacement for the calls the game makes.
// MoveTo and ScaleTo really move or scale the object to the target over "time" seconds of scaled
// game time, linearly, in local or world space as "islocal" says. A new tween of the same kind on an
// object replaces the running one; keys are read without regard to case; a hash without the target
// key ("position" or "scale") moves nothing. A tween runs only while its object is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear }

    internal static readonly List<iTween> tweens = new List<iTween>();
    GameObject target;
    bool scale, local;
    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Start(target, args, "position", false);
    public static void ScaleTo(GameObject target, Hashtable args) => Start(target, args, "scale", true);

    static void Start(GameObject target, Hashtable args, string key, bool scale)
    {
        if (!(args[key] is Vector3 to)) return;
        bool local = args["islocal"] is bool b && b;
        tweens.RemoveAll(t => t.target == target && t.scale == scale);
        Transform tr = target.transform;
        tweens.Add(new iTween
        {
            target = target, scale = scale, local = local, to = to,
            from = scale ? tr.localScale : local ? tr.localPosition : tr.position,
            duration = args["time"] is IConvertible time ? Convert.ToSingle(time) : 1f,
        });
    }

    /// <summary>Advances every running tween by dt seconds of scaled time.</summary>
    internal static void Update(float dt)
    {
        foreach (iTween t in tweens.ToList())
        {
            if (t.target.destroyed) { tweens.Remove(t); continue; }
            if (!t.target.activeInHierarchy) continue;
            t.elapsed += dt;
            Vector3 v = t.duration <= 0 ? t.to : Vector3.Lerp(t.from, t.to, t.elapsed / t.duration);
            Transform tr = t.target.transform;
            if (t.scale) tr.localScale = v;
            else if (t.local) tr.localPosition = v;
            else tr.position = v;
            if (t.elapsed >= t.duration - 1e-4f) tweens.Remove(t);
        }
    }
}
