// Stand-in for iTween, a Unity add-on that no registry serves: a small working replacement of the calls src/ makes.
// Each tween is an iTween component on its target, run as a coroutine over the frames; every easetype runs linearly.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBounce, easeInElastic }

    private string type;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void Stop(GameObject target, string type)
    {
        foreach (var tween in target.GetComponents<iTween>())
            if (tween.type == type)
                Destroy(tween);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        // A missing time gives 0 here, so the tween ends on its first frame; iTween defaults to
        // one second.
        Launch(target, "MoveTo", args, Get(args, "time"), t =>
        {
            Vector3 from = t.position;
            // The z key is ignored and z is kept; iTween also moves along z.
            var to = new Vector3(args.ContainsKey("x") ? Get(args, "x") : from.x, args.ContainsKey("y") ? Get(args, "y") : from.y, from.z);
            return f => t.position = Vector3.Lerp(from, to, f);
        });
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "ScaleTo", args, Get(args, "time"), t =>
        {
            Vector3 from = t.localScale;
            return f => t.localScale = Vector3.Lerp(from, (Vector3)args["scale"], f);
        });
    }

    // Turns about z by "z" whole turns, over "time" seconds or at "speed" degrees a second.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        float z = Get(args, "z") * 360f;
        float time = args.ContainsKey("speed") ? Math.Abs(z) / Get(args, "speed") : Get(args, "time");
        Launch(target, "RotateBy", args, time, t =>
        {
            Vector3 from = t.eulerAngles;
            return f => t.eulerAngles = from + new Vector3(0f, 0f, z * f);
        });
    }

    private static float Get(Hashtable args, string key) => Convert.ToSingle(args[key]);

    // A new tween of a type replaces the one of that type running on the target.
    private static void Launch(GameObject target, string type, Hashtable args, float time, Func<Transform, Action<float>> begin)
    {
        Stop(target, type);
        var tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.StartCoroutine(tween.Run(-Get(args, "delay"), time, "pingpong".Equals(args["looptype"]), begin));
    }

    private IEnumerator Run(float elapsed, float time, bool pingpong, Func<Transform, Action<float>> begin)
    {
        Action<float> apply = null;
        while (true)
        {
            yield return null;
            elapsed += Time.deltaTime;
            if (elapsed < 0f)
                continue;
            apply ??= begin(transform);
            float f = elapsed / time;
            if (!pingpong)
            {
                apply(Math.Min(f, 1f));
                if (f >= 1f)
                    break;
            }
            else
                apply(f % 2f > 1f ? 2f - f % 2f : f % 2f);
        }
        Destroy(this);
    }
}
