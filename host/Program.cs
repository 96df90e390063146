// The start: does the engine's part (what the boot scene and the Unity player did) and starts the game.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Dortario.Framework;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main(string[] args)
    {
        string save = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "dortario-save");
        if (Environment.GetEnvironmentVariable("DORTARIO_SERVER_URL") is string url) HwGameConfig.Instance.ServerUrl = url;
        if (!GameStart.Start(save)) { Console.WriteLine("host: the start did not finish"); Environment.Exit(1); }
        var account = GameEntity.Account.AccountInfo;
        Console.WriteLine($"host: the start finished: uid {account.Uid} ({(account.IsNew == 1 ? "new player" : "returning player")}), " +
                          $"terrain {GameEntity.DataCtrl.TerrainData.CurrentScene}; open windows: {string.Join(", ", GameStart.OpenWindows())}; " +
                          $"coins {GameStart.Coins()}, diamonds {GameStart.Diamonds()}");
        HostCommands.Run(Console.In, Console.Out);
    }
}

/// <summary>The boot scene's objects and the player loop at the clock's pace.</summary>
public static class GameStart
{
    public static bool Finished { get; private set; }
    public static GameServer.Server Server { get; set; }

    /// <summary>Creates the boot scene's objects, starts the game and runs frames until the loading window hides
    /// (Event_HideLoadingWindow) or the time limit passes.</summary>
    public static bool Start(string saveFolder, float limitSeconds = 120f)
    {
        Application.persistentDataPath = saveFolder;
        Directory.CreateDirectory(saveFolder);
        Application.platform = RuntimePlatform.Android;
        HwGameConfig.Instance.Server = ServerType.Release;
        HwGameConfig.Instance.IsStandAlone = false;
        // The game server's stand-in, on this machine; its state is kept beside the save.
        Server ??= GameServer.Server.Start(HwGameConfig.Instance.ServerUrl, Path.Combine(saveFolder, "server-state.json"),
            Path.Combine(Application.dataPath, "..", "stubs", "GameServer", "server-data.json"));

        // The store's console prices each product (in dollars) as the store tables do, read once when the store asks.
        Dictionary<string, decimal> prices = null;
        UnityEngine.Purchasing.UnityPurchasing.Prices = id => (prices ??= StorePrices()).GetValueOrDefault(id);

        var baseRoot = new GameObject("BaseRoot");
        Object.DontDestroyOnLoad(baseRoot);
        var canvas = new GameObject("UICanvas", typeof(RectTransform), typeof(Canvas), typeof(UnityEngine.UI.CanvasScaler));
        canvas.transform.SetParent(baseRoot.transform, false);
        new GameObject("UICamera", typeof(Camera)).transform.SetParent(baseRoot.transform, false);

        var entities = new GameObject("Entities");
        Object.DontDestroyOnLoad(entities);
        entities.AddComponent<BaseEntity>();
        var gameEntity = new GameObject("GameEntity");
        gameEntity.transform.SetParent(entities.transform, false);
        var cameraCtrl = new GameObject("CameraCtrl");
        cameraCtrl.transform.SetParent(gameEntity.transform, false);
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.SetParent(cameraCtrl.transform, false);
        cameraCtrl.AddComponent<CameraCtrl>();
        gameEntity.AddComponent<GameEntity>();

        BaseEntity.TimeRateCtrl.InitCtrl();
        BaseEntity.LoaderCtrl.InitCtrl();
        BaseEntity.UICtrl.InitCtrl();
        BaseEntity.LanguageCtrl.InitCtrl();

        // The global event centers the boot scene held (not the scene-bound binders of activity terrains and guides).
        var centers = new GameObject("EventCenters");
        centers.transform.SetParent(entities.transform, false);
        foreach (var t in typeof(GameEntity).Assembly.GetTypes()
                     .Where(t => t.BaseType == typeof(MonoEventBinder) && (t.Name.EndsWith("EventCenter") || t.Name == "EventTrackCenter")))
            centers.AddComponent(t);
        _ = BehaviorDesigner.Runtime.BehaviorManager.instance;

        BaseEntity.EventCtrl.AddListener("Event_HideLoadingWindow", _ => Finished = true);
        var init = new GameObject("InitGameAfterHotfix");
        init.AddComponent<InitGameAfterHotfix>();

        RunUntil(() => Finished, limitSeconds);
        return Finished;
    }

    // Each pay tag's price: a store or iOS tag at its row's price (the first row that names it), a B tag at its A/B row's.
    static Dictionary<string, decimal> StorePrices()
    {
        var prices = new Dictionary<string, decimal>();
        foreach (var c in ConfigCtrl.InitData_StoreBase())
            foreach (var tag in new[] { c.payTag, c.iosPayTag })
                if (tag != null) prices.TryAdd(tag, (decimal)c.buyPrice);
        foreach (var c in ConfigCtrl.InitData_StoreBase_ABTest())
            if (c.payTag_B != null) prices[c.payTag_B] = (decimal)c.buyPrice_B;
        return prices;
    }

    public static bool RunUntil(Func<bool> done, float limitSeconds)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < limitSeconds && !Application.isQuitting) HostCommands.Frame();
        return done();
    }

    public static string[] OpenWindows() =>
        Enum.GetValues(typeof(UIGroupEnum)).Cast<UIGroupEnum>()
            .SelectMany(g => BaseEntity.UICtrl.GetAllOpenWindows(g) ?? new System.Collections.Generic.List<UIWindow>())
            .Select(w => w.WindowName).ToArray();

    public static double Coins() => GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.Coin);
    public static double Diamonds() => GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.Diamond);
}
