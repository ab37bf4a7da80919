// 替身：LeanTween 補間外掛，不是原本的外掛；只有 src/ 呼叫的 scale、moveLocalX、moveLocalY，
// 在指定秒數內一個影格一個影格地把 transform 線性移到目標。
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
    internal class Tween { public Transform Target; public int Kind; public Vector3 From, To; public float Time, Done; }
    internal static readonly List<Tween> m_Tweens = new List<Tween>();

    /// <summary>
    /// These return void in this stub; LeanTween's versions return an LTDescr for chaining options
    /// such as easing or callbacks.
    /// </summary>
    public static void scale(GameObject go, Vector3 to, float time) { Add(go, 0, go.transform.localScale, to, time); }
    public static void moveLocalX(GameObject go, float to, float time) { Add(go, 1, go.transform.localPosition, new Vector3(to, 0, 0), time); }
    public static void moveLocalY(GameObject go, float to, float time) { Add(go, 2, go.transform.localPosition, new Vector3(0, to, 0), time); }

    static void Add(GameObject go, int kind, Vector3 from, Vector3 to, float time)
    {
        m_Tweens.Add(new Tween { Target = go.transform, Kind = kind, From = from, To = to, Time = time });
    }

    internal static void Advance(float step)
    {
        foreach (Tween t in m_Tweens.ToArray())
        {
            t.Done += step;
            float k = t.Time <= 0 ? 1f : System.Math.Min(1f, t.Done / t.Time);
            if (t.Kind == 0) t.Target.localScale = t.From + (t.To - t.From) * k;
            else if (t.Kind == 1) t.Target.localPosition.x = t.From.x + (t.To.x - t.From.x) * k;
            else t.Target.localPosition.y = t.From.y + (t.To.y - t.From.y) * k;
            if (k >= 1f) m_Tweens.Remove(t);
        }
    }
}
