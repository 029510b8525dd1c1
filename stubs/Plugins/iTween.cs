// Stand-in for the iTween asset-store package (not on these machines): MoveTo, RotateTo and ColorTo
// carry the object to the target evenly over the given seconds.
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { Move, Rotate, Color }

    Kind kind;
    Vector3 fromV, toV;
    Quaternion fromQ, toQ;
    Color fromC, toC;
    float duration, elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time) =>
        Start(target, Kind.Move, time).Init(t => { t.fromV = target.transform.position; t.toV = position; });

    public static void RotateTo(GameObject target, Vector3 rotation, float time) =>
        Start(target, Kind.Rotate, time).Init(t => { t.fromQ = target.transform.rotation; t.toQ = Quaternion.Euler(rotation); });

    public static void ColorTo(GameObject target, Color color, float time) =>
        Start(target, Kind.Color, time).Init(t => { Renderer r = target.GetComponent<Renderer>(); t.fromC = r == null ? color : r.material.color; t.toC = color; });

    /// <summary>A new tween of a kind replaces the running one of that kind.</summary>
    static iTween Start(GameObject target, Kind kind, float time)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.kind == kind) Destroy(old);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.duration = time;
        return tween;
    }

    void Init(System.Action<iTween> init) { init(this); Apply(duration <= 0f ? 1f : 0f); if (duration <= 0f) Destroy(this); }

    void Update()
    {
        elapsed += Time.deltaTime;
        // Progress is linear in time here, while iTween by default eases the motion so that it
        // starts fast and slows near the end.
        float f = Mathf.Clamp01(elapsed / duration);
        Apply(f);
        if (f >= 1f) Destroy(this);
    }

    void Apply(float f)
    {
        if (kind == Kind.Move) transform.position = Vector3.Lerp(fromV, toV, f);
        else if (kind == Kind.Rotate) transform.rotation = Slerp(fromQ, toQ, f);
        else if (GetComponent<Renderer>() != null) GetComponent<Renderer>().material.color = Color.Lerp(fromC, toC, f);
    }

    static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        if (dot < 0f) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
        Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        float m = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
    }
}
