// The engine's part of the start: the canvas root holding MainContext, then frames of 1/30 s in real time for the
// seconds given as the argument, or until stopped.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        double seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : double.PositiveInfinity;
        bool stopped = false;
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped = true; };

        GameObject root = new GameObject("Canvas", typeof(RectTransform));
        ((RectTransform)root.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        root.AddComponent<MainContext>();

        const float frame = 1f / 30f;
        Stopwatch clock = Stopwatch.StartNew();
        for (int n = 1; n * frame <= seconds && !stopped && !Application.isQuitRequested; n++)
        {
            EngineLoop.Tick(frame);
            int wait = (int)(n * frame * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
    }
}
