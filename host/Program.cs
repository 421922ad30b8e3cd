// The engine's part of the start: the canvas root holding MainContext, then frames of 1/30 s in real time for the
// seconds given as the argument, or until stopped. With the argument "generate" it runs the slot engines' prototype generator
// instead (their IS_GENERATOR_MODE): it opens each slot, whose engine writes GAME_DATA_DIR/WinPrototypes/Levels/<slot>.bytes.
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Globalization;
using System.Threading;
using Assets.Main.src.app.screens.cityBuilder.defSlots;
using Assets.Main.src.app.screens.levelScreen;
using Assets.Main.src.game.engines.hunters;
using Assets.Main.src.game.engines.tigers;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "generate")
        {
            Generate();
            return;
        }
        double seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : double.PositiveInfinity;
        bool stopped = false;
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped = true; };

        StartGame();
        const float frame = 1f / 30f;
        Stopwatch clock = Stopwatch.StartNew();
        double frames = Math.Round(seconds / frame);
        int n = 1;
        for (; n <= frames && !stopped && !Application.isQuitRequested; n++)
        {
            EngineLoop.Tick(frame);
            int wait = (int)(n * frame * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
        Debug.Log("Host: stopped after " + (n - 1) + " frames");
    }

    static void StartGame()
    {
        Debug.Log("Host: start, saved game in " + Application.persistentDataPath);
        GameObject root = new GameObject("Canvas", typeof(RectTransform));
        ((RectTransform)root.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        root.AddComponent<MainContext>();
    }

    static void Generate()
    {
        HuntersEngine.IS_GENERATOR_MODE = TigersEngine.IS_GENERATOR_MODE = true;
        StartGame();
        EngineLoop.Tick(1f / 30f);
        UnityEngine.Random.InitState(1);
        foreach (SlotsDefinition slot in SlotsFactory.GetDefinitions())
        {
            ScreenHolder.Instance.ShowScreen("LevelScreen", slot);
            LevelScreenView.Instance.DestroyLevel();
            EngineLoop.Tick(1f / 30f);
        }
    }
}
