// Stand-in for iTween, the tweening library that no registry serves: Hash, MoveTo, ScaleTo,
// RotateTo, ShakeRotation and Stop. Each tween is a component on the tweened object and is advanced
// in its own Update, with delay, easing, loops, replacement of a running tween of the same kind and
// the oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeInBack }

    public enum LoopType { none, loop, pingPong }

    static readonly System.Random random = new System.Random(1);

    string kind;
    Hashtable args;
    bool running;
    bool stopped;
    bool isLocal;
    float age;
    float delay;
    float duration;
    Vector3 from;
    Vector3 to;
    Vector3[] path;
    float pathLength;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // Pairs are read left to right, and a last unpaired argument is dropped; iTween's own Hash
        // logs an error and returns null when the count is odd. Keys here also match without
        // regard to case.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    public static void ShakeRotation(GameObject target, Vector3 amount, float time)
    {
        Launch(target, "shake", Hash("amount", amount, "time", time));
    }

    public static void Stop(GameObject target) { Stop(target, null); }

    /// <summary>Ends the tweens of that type (Move, Scale, Rotate), or all of them.</summary>
    public static void Stop(GameObject target, string type)
    {
        foreach (Component c in target.components.ToArray())
        {
            iTween tween = c as iTween;
            if (tween != null && !tween.stopped && (type == null || tween.kind.StartsWith(type, StringComparison.OrdinalIgnoreCase)))
            {
                tween.Halt();
            }
        }
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        Stop(target, kind);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0f);
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Halt()
    {
        stopped = true;
        if (kind == "shake" && running) transform.localEulerAngles = from;
        Destroy(this);
    }

    void Begin()
    {
        running = true;
        isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        if (kind == "move") from = isLocal ? transform.localPosition : transform.position;
        else if (kind == "scale") from = transform.localScale;
        else from = transform.localEulerAngles;
        to = kind == "scale" ? (Vector3)args["scale"] : new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
        float distance = (to - from).magnitude;
        if (kind == "move" && args.ContainsKey("path"))
        {
            Vector3[] nodes = args["path"] as Vector3[];
            path = new Vector3[nodes == null || nodes.Length == 0 ? 0 : nodes.Length + 1];
            if (path.Length > 0) path[0] = from;
            for (int i = 1; i < path.Length; i++)
            {
                path[i] = nodes[i - 1];
                pathLength += (path[i] - path[i - 1]).magnitude;
            }
            distance = pathLength;
        }
        duration = args.ContainsKey("speed") ? distance / Number(args, "speed", 1f) : Number(args, "time", 1f);
    }

    void Update()
    {
        if (stopped) return;
        age += Time.deltaTime;
        if (age < delay - 0.0001f) return;
        if (!running) Begin();
        float elapsed = age - delay;
        LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
        if (loop == LoopType.none || duration <= 0f)
        {
            float p = duration <= 0f ? 1f : Math.Min(elapsed / duration, 1f);
            Apply(Ease(p), p);
            if (p >= 1f && loop == LoopType.none) Complete();
            return;
        }
        int cycle = (int)Math.Floor(elapsed / duration + 0.0001f);
        float part = Math.Max(0f, elapsed / duration - cycle);
        if (loop == LoopType.pingPong && cycle % 2 == 1) part = 1f - part;
        Apply(Ease(part), part);
    }

    float Ease(float t)
    {
        // With no easetype this stub eases linearly, whereas iTween's default ease type is
        // easeOutExpo; only these three of iTween's many ease types exist here.
        EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        const float c1 = 1.70158f;
        const float c3 = c1 + 1f;
        if (ease == EaseType.easeOutBack) { float u = t - 1f; return 1f + c3 * u * u * u + c1 * u * u; }
        if (ease == EaseType.easeInBack) return c3 * t * t * t - c1 * t * t;
        return t;
    }

    void Apply(float v, float progress)
    {
        if (kind == "shake")
        {
            Vector3 amount = (Vector3)args["amount"];
            transform.localEulerAngles = progress >= 1f ? from : from + new Vector3(Shake(amount.x), Shake(amount.y), Shake(amount.z));
            return;
        }
        // An empty path moves nothing; its timing and callback still run.
        if (path != null && path.Length == 0) return;
        Vector3 value = path != null ? OnPath(Math.Max(0f, Math.Min(1f, v))) : from + (to - from) * v;
        if (kind == "scale") transform.localScale = value;
        else if (kind == "rotate") transform.localEulerAngles = value;
        else if (isLocal) transform.localPosition = value;
        else transform.position = value;
    }

    static float Shake(float amount) { return (float)(random.NextDouble() * 2 - 1) * amount; }

    Vector3 OnPath(float v)
    {
        float left = v * pathLength;
        for (int i = 1; i < path.Length; i++)
        {
            float length = (path[i] - path[i - 1]).magnitude;
            if (left <= length && length > 0f) return path[i - 1] + (path[i] - path[i - 1]) * (left / length);
            left -= length;
        }
        return path[path.Length - 1];
    }

    void Complete()
    {
        stopped = true;
        Destroy(this);
        if (!args.ContainsKey("oncomplete")) return;
        GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
        Engine.SendMessage(target, (string)args["oncomplete"], null, false);
    }
}

/// <summary>
/// Stand-in for iTween's path component: a named list of nodes placed in a scene.
/// </summary>
public class iTweenPath : MonoBehaviour
{
    public string pathName;
    public Vector3[] nodes;

    public static Vector3[] GetPath(string requestedName)
    {
        foreach (GameObject go in Engine.objects)
        {
            // The name is matched exactly, case included, and only on active objects; iTweenPath
            // matches the requested name without regard to case, through its own table of enabled
            // paths.
            iTweenPath found = go.activeInHierarchy ? go.components.Find(c => c is iTweenPath p && p.pathName == requestedName) as iTweenPath : null;
            if (found != null) return (Vector3[])found.nodes.Clone();
        }
        return null;
    }
}
