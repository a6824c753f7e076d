// One test for each thing the game does, from the start as a player would go.
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
    /// <summary>
    /// A fresh boot opens on the cover with title music and ad scene 0; with ShowSelect set, the
    /// next boot opens on the stage list and the one after shows the cover again.
    /// </summary>
    [Fact]
    public void Title_PlaysMusicAndAds_OpensOnSelectionWhenFlagged()
    {
        Assert.Contains("AudioSource.Play BGM_Title", Log);
        Assert.Contains(".updateAd(0)", Log);
        Assert.Contains("showing=Cover,TapToStart,Stage1,Stage2,Stage3", Status);
        PlayerPrefs.SetInt("ShowSelect", 1);
        Scenes.Boot();
        Assert.Contains(".updateAd(1)", Log);
        Assert.Contains("showing=Stage1,Stage2,Stage3", Status);
        Scenes.Boot();
        Assert.Contains("showing=Cover", Status);
    }

    [Fact]
    public void StageSelect_CachesStage_LoadsGameWithHelp_AndLinksOtherGames()
    {
        Do("OpenGame1");
        Assert.Contains("Application.OpenURL " + StageSelectManager.STORE_URL_1, Log);
        // tap leaves the cover; selecting stage 2 stores it in the cache and passes through the
        // Load scene, which hands over to Game within half a second.
        Do("tap", "SelectStage 2");
        Assert.Contains("AudioSource.PlayOneShot SE_Button", Log);
        Assert.Equal(2, Cache.StageNo);
        Assert.Equal("Load", Application.loadedLevelName);
        Do("wait 0.5");
        Assert.Equal("Game", Application.loadedLevelName);
        // Stage 2 runs at speed 1.1, and the help panel is up when the game opens.
        Assert.Equal(1.1f, SingletonMonoBehaviour<MapManager>.Instance.StageData.GameSpeed);
        Assert.Contains("Help", Status);
    }

    [Fact]
    public void GameStart_SpawnsNearMap_HelpThenOpeningFallThenPlay()
    {
        // With the help open, time is scaled to 0 and the state stays None; the player waits at
        // the origin and three map pieces stand at z 0, 10 and 22.
        Do("tap", "SelectStage 1", "wait 1");
        Assert.Equal(GameState.None, State);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("(0.00, 0.00, 0.00) Run", Status);
        Assert.Equal(new[] { 0f, 10f, 22f }, Engine.LiveComponents().OfType<MapObject>().Select(o => o.transform.position.z));
        Assert.Equal("Start,Background0,Help", Status.Split("showing=")[1]);
        Do("CloseHelp");
        // Closing the help starts the opening with the player above y 5; by the time play starts
        // they stand at y 0 and the Start sign is hidden.
        Assert.Equal(GameState.Opening, State);
        Assert.True(Player.transform.position.y > 5f);
        Until(() => State == GameState.Playing);
        Assert.Equal(0f, Player.transform.position.y);
        Assert.DoesNotContain("Start", Status.Split("showing=")[1]);
    }

    [Fact]
    public void Running_JumpsShotsMapAheadAreasAndDistance()
    {
        Play(1);
        // A jump at z 13.8 shows 23% and lands between z 17 and 18; passing z 20 brings the next
        // area's sound and background and a map piece at z 44.
        RunTo(13.8f);
        Do("Jump");
        Assert.Contains("Jump label=23%", Status);
        Until(() => Player.transform.position.y == 0f);
        Assert.InRange(Player.transform.position.z, 17f, 18f);
        Assert.Contains("Run", Status);
        RunTo(20f);
        Assert.Contains("SE_Change", Log);
        Assert.Contains("showing=Background1", Status);
        Assert.Contains(Engine.LiveComponents().OfType<MapObject>(), o => o.transform.position.z == 44f);
        Do("Shot");
        Assert.Contains("SE_Launch", Log);
        Assert.Contains("Fly", Status);
        // A shot launches the player at 12.5 × 1.9 = 23.75 upward, checked within 0.9.
        Assert.Equal(12.5f * 1.9f, SingletonMonoBehaviour<PlayerController>.Instance.VelocityY, 0.9f);
    }

    [Fact]
    public void Pause_Resume_AndBackgroundMidRun()
    {
        // Going to the background on the title does not block the run; during play it pauses it.
        Do("background");
        Play(1);
        Do("Pause", "wait 1");
        Assert.Equal(GameState.Pause, State);
        // Pausing sets ad scene 10000 and resuming sets 3 again; z grows after the resume, so the
        // run goes on.
        Assert.Contains(".updateAd(10000)", Log);
        float z = Player.transform.position.z;
        Assert.Contains("PausePanel", Status);
        Do("Resume", "wait 0.5");
        Assert.Equal(GameState.Playing, State);
        Assert.Contains(".updateAd(3)", Log);
        Assert.True(Player.transform.position.z > z);
        Do("background");
        Assert.Equal(GameState.Pause, State);
    }

    [Fact]
    public void FallEndsRun_StopsMapTweens_ThenResult()
    {
        // With no jump the player falls; game over stops the rising floor's tween, the result
        // label shows after 1.3 seconds, and Result shows 25% with a retry.
        Play(1);
        Until(() => State == GameState.GameOver);
        Assert.Contains("DeadFall", Status);
        Assert.Contains("SE_GameOver", Log);
        Assert.False(Find<TweenPosition>("RiseFloor").enabled);
        Do("wait 1.3");
        Assert.Contains("ResultLabel", Status);
        ToResult();
        Assert.Contains("label=25% showing=MessageUnder80,RetryButton", Status);
    }

    [Fact]
    public void ObstacleEndsRun_LeavesMapTweensRunning()
    {
        // Jumping at z 14.2 on stage 2 ends on an obstacle between z 29 and 29.75, and unlike a
        // fall the floor tween keeps going.
        Play(2);
        RunTo(14.2f);
        Do("Jump");
        Until(() => State == GameState.GameOver);
        Assert.Contains("DeadCollistion", Status);
        Assert.InRange(Player.transform.position.z, 29f, 29.75f);
        Assert.True(Find<TweenPosition>("RiseFloor").enabled);
    }

    [Fact]
    public void Clear_AtGoal_EndingTurn_ThenFullScore()
    {
        Play(1);
        foreach (var z in new[] { 13.8f, 35.9f, 50.1f })
        {
            RunTo(z);
            Do("Jump");
        }
        Until(() => State == GameState.GameClear);
        Assert.Contains("Clear", Status);
        Do("wait 0.5");
        // Half a second after the clear, the ending turns the player to 115 degrees about y; the
        // result then shows 100% with the next-stage button.
        Assert.Contains("Ending", Status);
        Assert.Equal(115f, Player.transform.rotation.eulerAngles.y);
        ToResult();
        Assert.Contains("SE_Clear", Log);
        Assert.Contains("label=100% showing=MessageClear,NextStageButton", Status);
    }

    [Fact]
    public void Result_KeepsBest_ReportsScore_AndItsButtonsMove()
    {
        // A first score of 0.5 on stage 2 is a new best: it asks for a review, reports 0.5 × 100 =
        // 50 to that stage's board and is saved.
        ShowResult(2, 0.5f);
        Assert.Contains("showReviewPopUp", Log);
        Assert.Contains("reportScore(YOUR_LEADERBOARD_ID_STAGE_2, 50)", Log);
        Assert.Contains("AudioSource.Play BGM_Result", Log);
        Assert.Equal(0.5f, SingletonMonoBehaviour<GameDataManager>.Instance.LoadHighScore(2));
        // Retry replays the same stage, NextStage after stage 2 caches 3, and BackToTitle from
        // stage 3 opens the title on the stage list with the cache back at 1.
        Do("Retry", "wait 0.5");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(2, Cache.StageNo);
        ShowResult(2, 1f);
        Do("NextStage", "wait 0.5");
        Assert.Equal(3, Cache.StageNo);
        ShowResult(3, 1f);
        Do("BackToTitle", "wait 0.5");
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.Contains("showing=Stage1,Stage2,Stage3", Status);
        Assert.Equal(1, Cache.StageNo);
    }

    [Fact]
    public void SavedData_PlayCountAndBestLastAcrossLaunches()
    {
        // One finished result raises the play count to 1 across a boot, and the saved best of 0.5
        // places stage 1's best line at z 30.
        ShowResult(1, 0.5f);
        Scenes.Boot();
        Assert.Equal(1, SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount());
        Do("tap", "SelectStage 1", "wait 1");
        Assert.Contains("BestLine", Status);
        Assert.Equal(30f, Find<Transform>("BestLine").position.z);
    }

    [Fact]
    public void Analytics_GameStartPerStage_AndPlayCount()
    {
        // Starting stage 3 sends both a general and a per-stage start event; the first result then
        // reports play count 1.
        Do("tap", "SelectStage 3", "wait 1");
        Assert.Contains("reportToFlurry(T_GAME_START)", Log);
        Assert.Contains("reportToFlurry(T_GAME_START:Lv3)", Log);
        ShowResult(3, 0.1f);
        Assert.Contains("reportToFlurry(PLAY_COUNT:1)", Log);
    }

    [Fact]
    public void Ads_PerSceneAfterFirstTitle_Splash_HouseWallAndLeaderBoard()
    {
        // Ad scene 0 is set once at boot; the splash ad waits for the first Result, and the title
        // after a result shows the ranking ad.
        Assert.Single(Regex.Matches(Log, @"updateAd\(0\)"));
        Play(1);
        Assert.Contains(".updateAd(3)", Log);
        Assert.DoesNotContain("showOptionalAd", Log);
        ToResult();
        Assert.Contains("showOptionalAd(1)", Log);
        Assert.Contains(".updateAd(4)", Log);
        Do("BackToTitle", "wait 0.5");
        Assert.Contains("showOptionalAdRank()", Log);
        ClearLog();
        SingletonMonoBehaviour<AdManager>.Instance.UpdateAdWithScene(5);
        Assert.Equal("", Log);
        // The log was cleared just before, so the rank ad seen after these three commands comes
        // from one of them.
        Do("OpenHouseAd", "ShowWallAd", "ShowLeaderBoard");
        Assert.Contains(".OpenHouseAd()", Log);
        Assert.Contains(".showWallAd()", Log);
        Assert.Contains(".showLeaderBoard()", Log);
        Assert.Contains(".showOptionalAdRank()", Log);
    }

    [Fact]
    public void Config_ShareTexts_RankingKeys_Language()
    {
        (Cache.StageNo, Cache.Score) = (2, 0.456f);
        var miss = Config.GetShareTextFormat(ShareLocation.Miss);
        Assert.Matches("^【[^{]+】Score : 46%", miss);
        Assert.EndsWith(Config.STORE_URL, miss);
        Assert.Matches("^【[^{]+】クリアー！！\n#", Config.GetShareTextFormat(ShareLocation.Clear));
        Assert.Equal(Config.STORE_URL, Config.GetShareTextFormat(ShareLocation.Result).Split('\n')[1]);
        Assert.Equal("YOUR_LEADERBOARD_ID_STAGE_3", Config.GetRankingKey(3));
        var culture = CultureInfo.CurrentUICulture;
        // IsJapanese follows CurrentUICulture here; the old culture is put back afterwards for the
        // other tests.
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        Assert.True(Config.IsJapanese());
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Assert.False(Config.IsJapanese());
        CultureInfo.CurrentUICulture = culture;
    }

    class Machine : StateMachine<GameState>
    {
        public void Add(GameState state) => AddState<BasicState>(state);
    }

    [Fact]
    public void SharedHelpers_StateMachine_TypeData_ScreenRates_Cache()
    {
        var machine = new GameObject("Machine").AddComponent<Machine>();
        machine.Add(GameState.None);
        machine.Add(GameState.Playing);
        // Changing to the current state returns false; a real change records the previous state
        // and sets ElapsedTime back to 0.
        Assert.True(machine.ChangeState(GameState.Playing));
        Engine.Run(0.5f);
        Assert.Equal(0.5f, machine.ElapsedTime, 0.02f);
        Assert.False(machine.ChangeState(GameState.Playing));
        Assert.True(machine.ChangeState(GameState.None));
        Assert.Equal(GameState.Playing, machine.PreviousState);
        Assert.Equal(0f, machine.ElapsedTime);

        // Keys must match enum names exactly, so case counts and a number string is refused;
        // GameState has 6 members.
        Assert.True(TypeData.ContainsKey<GameState>("Pause"));
        Assert.False(TypeData.ContainsKey<GameState>("pause"));
        Assert.False(TypeData.ContainsKey<GameState>("3"));
        Assert.Equal(GameState.Pause, TypeData.KeyToType<GameState>("Pause"));
        Assert.Equal(6, TypeData.GetTypeNum<GameState>());

        Screen.SetResolution(1080, 1920, true);
        Assert.Equal(0.84375f, ValueData.GetScreenSizeRate(ValueData.SCREEN_SIZE_DEFAULT, true), 4);
        Assert.Equal(1.1852f, ValueData.GetScreenSizeRate(), 4);
        // At the stub's starting 640x960 the rate is exactly 1.
        Screen.SetResolution(640, 960, true);
        Assert.Equal(1f, ValueData.GetScreenSizeRate());

        // Each read of DebugNo gives the next number.
        Assert.Equal(1, Cache.DebugNo);
        Assert.Equal(2, Cache.DebugNo);
    }
}
