// The scenes that Unity's editor would hold, built in code with their serialized fields; art is
// left out (blank objects stand for models and sprites, named clips for sounds).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
    // UI objects whose showing the status line reports, and the label it reads.
    static readonly List<GameObject> watched = new List<GameObject>();
    /// <summary>
    /// The label that Status prints; each scene build either sets it or clears it.
    /// </summary>
    static UILabel label;

    public static void Boot()
    {
        // Builders run inside Engine.Load after the old scene's objects are gone, and their
        // objects get Awake only once the builder returns.
        Engine.AddScene("Title", 0, BuildTitle);
        // Load has no objects; SceneManager sees its name in OnLevelWasLoaded and moves on to Game
        // after the fade.
        Engine.AddScene("Load", 2, () => { });
        Engine.AddScene("Game", 3, BuildGame);
        Engine.AddScene("Result", 4, BuildResult);
        Engine.Boot("Title");
        // 0.1 s is 6 frames, enough for Start and the first Updates to run before the first status
        // line.
        Engine.Run(0.1f);
    }

    static void BuildTitle()
    {
        // The title has no label, so the status shows "-" until Game or Result sets one.
        label = null;
        var managers = new GameObject("Managers");
        // All managers share one object, so SceneManager's DontDestroyOnLoad keeps them all across
        // loads; on a later title, a SceneManager that is not the Instance destroys this new
        // object.
        foreach (var type in new[] { typeof(CacheManager), typeof(GameDataManager), typeof(SceneManager), typeof(BGMManager),
            typeof(SEManager), typeof(RankingManager), typeof(AdManager), typeof(CommonNativeManager) })
            managers.AddComponent(type);
        // BGMManager and SEManager look clips up by these names; a name missing here finds null.
        Set(managers.GetComponent<BGMManager>(), "_clips", Clips("BGM_Title", "BGM_Result"));
        Set(managers.GetComponent<SEManager>(), "_clips", Clips("SE_Button", "SE_Jump", "SE_Launch", "SE_Change", "SE_Clear", "SE_GameOver"));

        var title = Add<TitleManager>("TitleManager");
        // Watched objects appear in the status "showing" list while active; Move tweens start
        // disabled, 200 units below their place.
        Set(title, "cover", Watch("Cover"));
        Set(title, "tapToStart", Watch("TapToStart"));
        Set(title, "title", Move("Title", 1f));
        Set(title, "bottomMenu", Move("BottomMenu", 0.5f));
        Set(title, "selectFrameTop", Move("SelectFrameTop", 0.3f));
        Set(title, "selectFrameBot", Move("SelectFrameBot", 0.3f));

        Set(Add<StageSelectUICreator>("StageSelectUICreator"), "_stageSelectPanel", new GameObject("StageSelectPanel"));
        var buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Stage buttons are numbered 1 to 3; Execute matches a typed number against StageNo to
            // choose UIButton.current.
            buttons[i] = Watch("Stage" + (i + 1));
            buttons[i].AddComponent<UIButton>();
            Set(buttons[i].AddComponent<StageSelectButtonAssistant>(), "_stageNo", i + 1);
        }
        Set(Add<StageSelectManager>("StageSelectManager"), "buttons", buttons);
    }

    static void BuildGame()
    {
        var game = Add<GameManager>("GameManager");
        Set(game, "start", Watch("Start"));
        Set(game, "clear", Watch("Clear", false));
        Set(Add<MapManager>("MapManager"), "_bestLine", Watch("BestLine"));
        Add<PlayerController>("PlayerController");
        Add<CameraController>("Camera");
        var background = Add<BackgroundManager>("BackgroundManager");
        // BackgroundManager shows the entry whose index equals the area number, so these three
        // cover areas 0 to 2.
        Set(background, "_backgroundList", new[] { Watch("Background0"), Watch("Background1"), Watch("Background2") });
        var sky = new GameObject("Sky").AddComponent<TweenRotation>();
        (sky.to, sky.duration, sky.enabled) = (new Vector3(0, 360, 0), 120f, false);
        Set(background, "_animation", sky);

        var ui = Add<GameUIManager>("GameUIManager");
        Set(ui, "_pausePanel", Watch("PausePanel", false));
        Set(ui, "_distanceBar", Add<UIProgressBar>("DistanceBar"));
        Set(ui, "_distancePerLabel", label = Add<UILabel>("DistanceLabel"));
        // Help starts hidden; GameHelp.Init shows it only while CacheManager still asks for help.
        Set(ui, "_help", Watch("Help", false).AddComponent<GameHelp>());
        var resultLabel = Watch("ResultLabel").AddComponent<UILabel>();
        var scale = resultLabel.gameObject.AddComponent<TweenScale>();
        (scale.duration, scale.enabled) = (0.3f, false);
        Set(ui, "_resultLabel", resultLabel);
    }

    static void BuildResult()
    {
        var result = Add<ResultManger>("ResultManger");
        Set(result, "_resultLabel", label = Add<UILabel>("ResultLabel"));
        // These start hidden, so "showing" lists only the ones ResultManger turns on.
        Set(result, "messageList", new[] { "MessageUnder80", "MessageUnder100", "MessageClear", "MessageLastStage" }.Select(n => Watch(n, false)).ToArray());
        Set(result, "buttonList", new[] { "RetryButton", "NextStageButton", "BackToTitleButton" }.Select(n => Watch(n, false)).ToArray());
    }

    // A typed line: the handler a button calls (with the stage button's number for SelectStage),
    // "tap", "background" or "wait S". Each runs one frame, as a click does.
    public static bool Execute(string line)
    {
        // Runs of spaces give no empty words; a blank line has no words and counts as unknown.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return false;
        if (words[0] == "wait")
        {
            // The invariant culture reads "wait 0.5" the same everywhere; 0.5 s runs 30 frames,
            // and a missing or bad number is unknown.
            if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return false;
            Engine.Run(seconds);
            return true;
        }
        if (words[0] == "background")
        {
            // Pause then resume in one frame, before the Step below, as when the app goes to the
            // background and returns.
            Engine.SendMessage("OnApplicationPause", true);
            Engine.SendMessage("OnApplicationPause", false);
        }
        else
        {
            string handler = words[0] == "tap" ? "TapToStart" : words[0];
            // The first live component from the game's own assembly that has a public
            // parameterless method of that name wins, so a name found on two live types reaches
            // only one.
            var target = Engine.LiveComponents().FirstOrDefault(c => c.GetType().Assembly == typeof(GameManager).Assembly
                && c.GetType().GetMethod(handler, Type.EmptyTypes) != null);
            if (target == null) return false;
            // UIButton.current changes only when a second word is given; "SelectStage 2" picks the
            // button with StageNo 2, and a number with no button sets it to null.
            if (words.Length > 1)
                UIButton.current = Engine.LiveComponents().OfType<StageSelectButtonAssistant>()
                    .FirstOrDefault(b => b.StageNo.ToString() == words[1])?.GetComponent<UIButton>();
            // An exception inside the handler is logged, and the command still counts as known.
            try { target.GetType().GetMethod(handler, Type.EmptyTypes).Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
        // One frame lets Start, Update and any scene load the handler asked for happen before the
        // status is printed.
        Engine.Step();
        return true;
    }

    // Scene, game state, player position and body, the label, and the UI objects showing.
    public static string Status()
    {
        var game = Object.FindObjectOfType(typeof(GameManager)) as GameManager;
        var player = Object.FindObjectOfType(typeof(Player)) as Player;
        // Player.ChangeBody leaves one child active, so the first active child's name is the
        // current body type.
        var body = player ? player.transform.Cast<Transform>().FirstOrDefault(t => t.gameObject.activeSelf) : null;
        // Entries that compare equal to null are dropped so they are neither listed nor kept.
        watched.RemoveAll(go => go == null);
        return string.Format("[{0}] state={1} player={2} label={3} showing={4}", Application.loadedLevelName,
            game ? game.State.ToString() : "-", player ? player.transform.position + " " + body?.name : "-",
            label ? label.text : "-", string.Join(",", watched.Where(go => go.activeInHierarchy).Select(go => go.name)));
    }

    static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    static GameObject Watch(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        watched.Add(go);
        return go;
    }

    static TweenPosition Move(string name, float duration)
    {
        var tween = Add<TweenPosition>(name);
        (tween.from, tween.to, tween.duration, tween.enabled) = (new Vector3(0, -200, 0), Vector3.zero, duration, false);
        return tween;
    }

    static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip(n)).ToArray(); }

    /// <summary>
    /// Engine.Field also finds private fields on base types; a name that matches none gives null,
    /// and SetValue then throws.
    /// </summary>
    static void Set(object target, string field, object value) { Engine.Field(target.GetType(), field).SetValue(target, value); }
}
