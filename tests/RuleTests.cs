// The rules that the jobs rest on, each where a fault would hide.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>
    /// 0.794 shows 79% and 0.8 is the first score past the under-80 message; 0.996 is shown as 100%
    /// and counts as a clear; a full stage 3 offers only the way back to the title.
    /// </summary>
    [Theory]
    [InlineData(1, 0.794f, "79% showing=MessageUnder80,RetryButton")]
    [InlineData(1, 0.8f, "80% showing=MessageUnder100,RetryButton")]
    [InlineData(2, 0.996f, "100% showing=MessageClear,NextStageButton")]
    [InlineData(3, 1f, "100% showing=MessageLastStage,BackToTitleButton")]
    public void Result_MessageAndButtonByScore(int stageNo, float score, string shown)
    {
        ShowResult(stageNo, score);
        Assert.EndsWith("label=" + shown, Status);
    }

    [Fact]
    public void Result_OnlyAStrictlyHigherScoreIsANewBest()
    {
        // Scoring the same 0.5 again asks for no review, and a lower 0.3 leaves the saved best at
        // 0.5.
        ShowResult(1, 0.5f);
        ClearLog();
        ShowResult(1, 0.5f);
        Assert.DoesNotContain("showReviewPopUp", Log);
        ShowResult(1, 0.3f);
        Assert.Equal(0.5f, SingletonMonoBehaviour<GameDataManager>.Instance.LoadHighScore(1));
    }

    [Fact]
    public void Splash_SkippedWhenArrivingFromTitle()
    {
        // The first result, reached straight from the title, shows no splash ad; the second logs
        // splash 2.
        ShowResult(1, 0.5f);
        Assert.DoesNotContain("showOptionalAd", Log);
        ShowResult(1, 0.5f);
        Assert.Contains("showOptionalAd(2)", Log);
    }

    /// <summary>
    /// Counts 10 and 20 are reported and 15 is not; a count already at 999999999 stays there and is
    /// not reported.
    /// </summary>
    [Theory]
    [InlineData(9, "PLAY_COUNT:10)")]
    [InlineData(19, "PLAY_COUNT:20)")]
    [InlineData(14, null)]
    [InlineData(999999999, null)]
    public void PlayCount_ReportedAtThresholds_Capped(int before, string report)
    {
        PlayerPrefs.SetInt("PLAY_COUNT_KEY", before);
        ShowResult(1, 0.1f);
        Assert.Equal(Math.Min(before + 1, 999999999), SingletonMonoBehaviour<GameDataManager>.Instance.LoadPlayCount());
        if (report == null) Assert.DoesNotContain("PLAY_COUNT:", Log);
        else Assert.Contains(report, Log);
    }

    [Fact]
    public void Areas_SwitchOncePerPoint_AndMapModelsFollow()
    {
        // Two area points give area 2 with one change sound each, and every map piece shows only
        // its Area2 child.
        Play(1);
        RunTo(13.8f);
        Do("Jump");
        RunTo(35.9f);
        Do("Jump");
        RunTo(46f);
        Assert.Equal(2, SingletonMonoBehaviour<MapManager>.Instance.AreaNo);
        Assert.Equal(2, Regex.Matches(Log, "SE_Change").Count);
        Assert.Contains("showing=Background2", Status);
        Assert.All(Engine.LiveComponents().OfType<MapObject>(), o =>
            Assert.Equal("Area2", o.transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).name));
    }

    [Fact]
    public void Config_FailsOutsideStagesOneToThree()
    {
        (Cache.StageNo, Cache.Score) = (4, 0f);
        Assert.EndsWith(Config.STORE_URL, Config.GetShareTextFormat(ShareLocation.Title));
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => Config.GetShareTextFormat(ShareLocation.Miss));
        Assert.Throws<ArgumentOutOfRangeException>(() => Config.GetRankingKey(0));
    }
}
