// A small working replacement for the iTween tweening plug-in (not its code), written from
// this project's calls. Each tween is a component on its object, run by the engine's frames:
// after "delay" the value goes from start to end over "time" (linear; easing curves are not
// reproduced), then stays there; "loop" restarts, "pingPong" goes back and forth.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInSine, easeOutSine, easeInOutQuad, easeOutBack, easeInBack, easeInBounce, easeOutElastic }

    public enum LoopType { loop, pingPong }

    string kind;
    bool by, started, local;
    Hashtable args;
    float created, delay, time = 1f;
    LoopType? loopType;
    Vector4 start, end;
    Vector3[] path;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd-length argument list silently drops its last key here, where iTween itself logs
        // an error and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false, false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", true, false); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "move", false, true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false, false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", true, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotation", false, false); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade", false, false); }
    public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, "fade", true, false); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", false, false); }
    /// <summary>Swings the scale by the amounts and ends where it was.</summary>
    public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, "punch", false, false); }
    /// <summary>
    /// ShakeScale gives the same decaying sine swing as PunchScale in this stub, where iTween
    /// shakes the scale randomly within the amounts.
    /// </summary>
    public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, "punch", false, false); }
    /// <summary>Sends "onupdate" with the current value to the object each frame.</summary>
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", false, false); }

    /// <summary>Ends every tween on the object where it stands.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    static void Launch(GameObject target, Hashtable args, string kind, bool from, bool by)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.by = by;
        tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        tween.created = Time.time;
        tween.delay = tween.Number("delay", 0f);
        tween.time = tween.Number("time", 1f);
        tween.local = tween.args["islocal"] is bool b && b;
        tween.loopType = (LoopType?)tween.args["looptype"];
        if (from)
        {
            tween.end = tween.Current();
            tween.start = tween.Given(tween.end);
            tween.started = true;
            tween.Set(tween.start);
        }
    }

    void Update()
    {
        float elapsed = Time.time - created - delay;
        if (elapsed < 0f) return;
        if (!started) Begin();
        float p = time > 0f ? elapsed / time : 1f;
        bool done = false;
        if (loopType == LoopType.loop) p %= 1f;
        else if (loopType == LoopType.pingPong)
        {
            p %= 2f;
            if (p > 1f) p = 2f - p;
        }
        else if (p >= 1f)
        {
            p = 1f;
            done = true;
        }
        if (path != null) Set(OnPath(p));
        else if (kind == "punch")
            Set(Mix(start, end, (float)Math.Sin(p * 2 * Math.PI) * (1f - p), true));
        else Set(Mix(start, end, p));
        // Callback arguments such as oncomplete are never sent in this stub, unlike iTween, which
        // calls them when a tween finishes.
        if (done)
        {
            enabled = false;
            Destroy(this);
        }
    }

    void Begin()
    {
        started = true;
        start = Current();
        if (kind == "value")
        {
            start = new Vector4(Number("from", 0f), 0f, 0f, 0f);
            end = new Vector4(Number("to", 0f), 0f, 0f, 0f);
        }
        else if (kind == "punch" || by) end = Given(Vector4.zero);
        else end = Given(start);
        if (by) end = Mix(start, end, 1f, true);
        if (args["path"] is Vector3[] points) path = points;
    }

    float Number(string key, float otherwise)
    {
        object v = args[key];
        return v == null ? otherwise : Convert.ToSingle(v, CultureInfo.InvariantCulture);
    }

    /// <summary>The basis with the values that the arguments give put in its place.</summary>
    Vector4 Given(Vector4 basis)
    {
        if (kind == "fade")
        {
            basis.w = Number("a", Number("alpha", basis.w));
            return basis;
        }
        if (kind == "color")
        {
            Color c = args["color"] is Color given ? given : new Color(basis.x, basis.y, basis.z, basis.w);
            return new Vector4(c.r, c.g, c.b, c.a);
        }
        // Only a Vector3 under position or scale is read here; iTween also accepts a Transform for
        // these and reads RotateTo's target from rotation, which this stub ignores.
        object whole = args[kind == "move" ? "position" : "scale"];
        if (whole is Vector3 v) basis = new Vector4(v.x, v.y, v.z, basis.w);
        return new Vector4(Number("x", basis.x), Number("y", basis.y), Number("z", basis.z), basis.w);
    }

    Vector4 Current()
    {
        Vector3 v = kind == "move" ? (local ? transform.localPosition : transform.position)
            : kind == "rotation" ? transform.eulerAngles : transform.localScale;
        if (kind != "fade" && kind != "color") return new Vector4(v.x, v.y, v.z, 0f);
        Renderer r = gameObject.GetComponentInChildren<Renderer>();
        Color c = r ? r.material.color : Color.white;
        return new Vector4(c.r, c.g, c.b, c.a);
    }

    void Set(Vector4 v)
    {
        Vector3 xyz = new Vector3(v.x, v.y, v.z);
        if (kind == "move" && local) transform.localPosition = xyz;
        else if (kind == "move") transform.position = xyz;
        else if (kind == "rotation") transform.eulerAngles = xyz;
        else if (kind == "value") gameObject.SendMessage((string)args["onupdate"], v.x);
        else if (kind == "fade" || kind == "color") Paint(transform, v);
        else transform.localScale = xyz;
    }

    void Paint(Transform t, Vector4 v)
    {
        foreach (Renderer r in t.gameObject.GetComponents<Renderer>())
        {
            Color c = r.material.color;
            r.material.color = kind == "fade" ? new Color(c.r, c.g, c.b, v.w) : new Color(v.x, v.y, v.z, v.w);
        }
        for (int i = 0; i < t.childCount; i++) Paint(t.GetChild(i), v);
    }

    Vector4 OnPath(float p)
    {
        float at = p * (path.Length - 1);
        int i = Math.Min((int)at, path.Length - 2);
        Vector3 point = Vector3.Lerp(path[i], path[i + 1], at - i);
        return new Vector4(point.x, point.y, point.z, 0f);
    }

    static Vector4 Mix(Vector4 a, Vector4 b, float p, bool add = false)
    {
        if (add) return new Vector4(a.x + b.x * p, a.y + b.y * p, a.z + b.z * p, a.w + b.w * p);
        return new Vector4(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p, a.z + (b.z - a.z) * p, a.w + (b.w - a.w) * p);
    }
}
