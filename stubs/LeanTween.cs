// Plain stand-in for the LeanTween tween library: float value tweens, advanced linearly by the
// stand-in engine's player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
    internal float from, to, time;
    internal double start;
    internal Action<float> onUpdate;
    internal Action onComplete;

    public LTDescr setOnUpdate(Action<float> action) { onUpdate = action; return this; }
    public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr value(float from, float to, float time)
    {
        var tween = new LTDescr { from = from, to = to, time = time, start = Scene.time };
        tweens.Add(tween);
        return tween;
    }

    /// <summary>Gives each tween its value for the time passed; the last call gets exactly to, then the complete action runs.</summary>
    internal static void Update()
    {
        foreach (var tween in tweens.ToList())
        {
            var passed = Scene.time - tween.start;
            if (passed + Scene.Slack < tween.time)
            {
                tween.onUpdate?.Invoke(tween.from + (tween.to - tween.from) * (float)(passed / tween.time));
                continue;
            }
            tweens.Remove(tween);
            tween.onUpdate?.Invoke(tween.to);
            tween.onComplete?.Invoke();
        }
    }
}
