// Stand-in for iTween, the tweening package: MoveTo, MoveFrom and RotateAdd run over frames as a
// component on the target, then send "oncomplete" to the target's scripts. Keys in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3 fromPosition, toPosition;
    Quaternion fromRotation;
    Vector3 amount;
    bool rotate, isLocal, ignoreTimeScale;
    float duration, elapsed;
    string onComplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args);
        tween.toPosition = Target(args, tween.fromPosition);
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args);
        tween.toPosition = tween.fromPosition;
        tween.fromPosition = Target(args, tween.fromPosition);
        tween.Apply(0f);
    }

    public static void RotateAdd(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args);
        tween.rotate = true;
        tween.amount = (Vector3)args["amount"];
    }

    static iTween Launch(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.onComplete = args["oncomplete"] as string;
        tween.fromPosition = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.fromRotation = tween.isLocal ? target.transform.localRotation : target.transform.rotation;
        return tween;
    }

    static Vector3 Target(Hashtable args, Vector3 current)
    {
        object position = args["position"];
        if (position is Transform transform) return transform.position;
        if (position is Vector3 vector) return vector;
        if (args.ContainsKey("x")) current.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) current.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) current.z = Convert.ToSingle(args["z"]);
        return current;
    }

    void Apply(float t)
    {
        if (rotate)
        {
            Quaternion rotation = fromRotation * Quaternion.Euler(amount * t);
            if (isLocal) transform.localRotation = rotation; else transform.rotation = rotation;
        }
        else if (isLocal) transform.localPosition = Vector3.Lerp(fromPosition, toPosition, t);
        else transform.position = Vector3.Lerp(fromPosition, toPosition, t);
    }

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        // Any easetype or delay key is ignored: this stub always moves linearly and starts at
        // once, while iTween eases with easeOutExpo unless told otherwise and waits out a given
        // delay.
        float t = duration > 0 ? Math.Min(elapsed / duration, 1f) : 1f;
        Apply(t);
        if (t < 1f) return;
        Destroy(this);
        if (onComplete != null) gameObject.SendMessage(onComplete);
    }
}
