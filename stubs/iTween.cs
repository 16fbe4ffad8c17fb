// Stand-in for the iTween tweening library: after "delay", brings the position, rotation (euler
// angles) or scale to the target over "time" seconds as frames run, then sends "oncomplete" by name
// to "oncompletetarget" (the tweened object by default).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutExpo, easeInBack, linear }

    private string property;
    private Vector3 from, to;
    private float time, delay, elapsed;
    private EaseType easeType;
    private string oncomplete;
    private GameObject oncompletetarget;
    private bool running;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "position"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotation"); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

    private static void Launch(GameObject target, Hashtable args, string property)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.property = property;
        // Only a Vector3 under the property's own key is read here; real iTween also accepts a
        // Transform there, or separate x, y and z keys.
        tween.to = (Vector3)args[property];
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        // Only an EaseType value works here, while real iTween also accepts the ease name as a
        // string.
        tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
        tween.oncomplete = (string)args["oncomplete"];
        tween.oncompletetarget = (GameObject)args["oncompletetarget"] ?? target;
    }

    private Vector3 Value
    {
        get { return property == "position" ? transform.position : property == "rotation" ? transform.eulerAngles : transform.localScale; }
        set
        {
            if (property == "position") transform.position = value;
            else if (property == "rotation") transform.eulerAngles = value;
            else transform.localScale = value;
        }
    }

    private float Ease(float t)
    {
        if (easeType == EaseType.linear) return t;
        if (easeType == EaseType.easeInBack) return t * t * (2.70158f * t - 1.70158f);
        return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
    }

    void Update()
    {
        if (!running)
        {
            delay -= Time.deltaTime;
            if (delay > 0) return;
            running = true;
            from = Value;
        }
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1f : Mathf.Clamp01(elapsed / time);
        Value = from + (to - from) * Ease(t);
        if (t < 1f) return;
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }
}
