// Stand-in for the iTween tweening library: only the calls the scripts make. A tween is a
// component on its object that moves, scales or fades it over the simulated frames, ends exactly
// on its target and then sends its oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { Move, Scale, Fade }

    Kind kind;
    Hashtable args;
    Vector3[] points;
    Vector3 scaleFrom, scaleTo;
    float alphaFrom, alphaTo;
    float elapsed, delay, duration;
    bool begun;
    static readonly System.Collections.Generic.List<iTween> running = new System.Collections.Generic.List<iTween>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
    public static void MoveBy(GameObject target, Hashtable args)
    {
        Hashtable h = (Hashtable)args.Clone();
        Vector3 p = target.transform.position;
        // MoveBy here reads only x and y and keeps z, unlike iTween's MoveBy, which also takes z
        // and an amount vector.
        h["position"] = new Vector3(p.x + Number(args, "x", 0), p.y + Number(args, "y", 0), p.z);
        Launch(target, Kind.Move, h);
    }
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Hashtable h = (Hashtable)args.Clone();
        h["position"] = target.transform.position;
        target.transform.position = (Vector3)args["position"];
        Launch(target, Kind.Move, h);
    }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.Fade, args); }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween t = target.AddComponent<iTween>();
        running.Add(t);
        t.kind = kind;
        t.args = args;
        t.delay = Number(args, "delay", 0);
        // Only time sets the length here; iTween's speed argument is ignored.
        t.duration = Number(args, "time", 1);
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Begin()
    {
        // As in iTween, a tween that begins, after its delay, replaces one of the same kind on that
        // object that has begun.
        foreach (iTween old in running.ToArray())
            if (old == null) running.Remove(old);
            else if (old != this && old.begun && old.gameObject == gameObject && old.kind == kind) { old.enabled = false; Destroy(old); running.Remove(old); }
        begun = true;
        Vector3 p = transform.position;
        if (kind == Kind.Move)
        {
            if (args.ContainsKey("path"))
            {
                Vector3[] path = (Vector3[])args["path"];
                points = new Vector3[path.Length + 1];
                points[0] = p;
                Array.Copy(path, 0, points, 1, path.Length);
            }
            else
            {
                Vector3 end = args.ContainsKey("position") ? (Vector3)args["position"] : p;
                if (args.ContainsKey("x")) end.x = Number(args, "x", 0);
                if (args.ContainsKey("y")) end.y = Number(args, "y", 0);
                points = new[] { p, end };
            }
        }
        scaleFrom = transform.localScale;
        scaleTo = new Vector3(Number(args, "x", scaleFrom.x), Number(args, "y", scaleFrom.y), Number(args, "z", scaleFrom.z));
        SpriteRenderer r = GetComponent<SpriteRenderer>();
        alphaFrom = r == null ? 1 : r.color.a;
        alphaTo = Number(args, "alpha", alphaFrom);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) Begin();
        float t = duration <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / duration, 0, 1);
        Apply(Ease(t));
        if (t < 1) return;
        enabled = false;
        running.Remove(this);
        Destroy(this);
        if (!args.ContainsKey("oncomplete")) return;
        GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
        target.SendMessage((string)args["oncomplete"]);
    }

    float Ease(float t)
    {
        // Only easeInSine, easeInOutSine and easeOutExpo are eased here; any other easeType, such
        // as easeOutBounce or spring, runs linearly, while iTween implements each named curve.
        string ease = args.ContainsKey("easeType") ? args["easeType"].ToString().ToLowerInvariant() : "easeoutexpo";
        if (t >= 1) return 1;
        if (ease == "easeinsine") return 1 - (float)Math.Cos(t * Math.PI / 2);
        if (ease == "easeinoutsine") return (float)(1 - Math.Cos(Math.PI * t)) / 2;
        if (ease == "easeoutexpo") return 1 - (float)Math.Pow(2, -10 * t);
        return t;
    }

    void Apply(float t)
    {
        if (kind == Kind.Scale) { transform.localScale = Vector3.Lerp(scaleFrom, scaleTo, t); return; }
        if (kind == Kind.Fade)
        {
            SpriteRenderer r = GetComponent<SpriteRenderer>();
            if (r != null) r.color = new Color(r.color.r, r.color.g, r.color.b, alphaFrom + (alphaTo - alphaFrom) * t);
            return;
        }
        float total = 0;
        for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
        float along = t * total;
        for (int i = 1; i < points.Length; i++)
        {
            float d = Vector3.Distance(points[i - 1], points[i]);
            if (along <= d || i == points.Length - 1)
            {
                transform.position = Vector3.Lerp(points[i - 1], points[i], d <= 0 ? 1 : along / d);
                return;
            }
            along -= d;
        }
    }
}
