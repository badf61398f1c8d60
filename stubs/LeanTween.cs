// Stand-in for the LeanTween tweening library's CanvasGroup extension: a plain replacement, since
// no registry serves it. The fade runs over frames of scaled time; a fade that is already
// heading to the same alpha is left to run, another one is replaced.
using UnityEngine;

public static class LeanTweenExt
{
    public static void LeanAlpha(this CanvasGroup canvas, float to, float time)
    {
        if (Engine.tickers.Exists(t => t.Target is Fade f && f.canvas == canvas && f.to == to)) return;
        Engine.tickers.RemoveAll(t => t.Target is Fade f && f.canvas == canvas);
        if (time <= 0) { canvas.alpha = to; return; }
        Engine.tickers.Add(new Fade { canvas = canvas, from = canvas.alpha, to = to, time = time, start = Time.time }.Tick);
    }

    class Fade
    {
        internal CanvasGroup canvas;
        internal float from, to, time, start;

        internal void Tick()
        {
            float t = (Time.time - start + 1e-5f) / time;
            canvas.alpha = t >= 1 ? to : Mathf.Lerp(from, to, t);
            if (t >= 1) Engine.tickers.Remove(Tick);
        }
    }
}
