using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the host with no saved prefs; GameManager's statics start as in a new process.
public abstract class HostTest
{
    protected HostTest()
    {
        File.Delete(Engine.PrefsPath);
        GameManager.Animals_KILLED = 0;
        GameManager.ENEMIES_TO_BE_KILLED = 0;
        GameManager.Levelfaild = false;
        GameManager.LEVEL_CLEARED = false;
        Host.Launch();
    }

    protected static bool Drew(string line)
    {
        return Engine.Drew.Any(d => d.StartsWith(line));
    }

    // The ad objects in the scene: each stays 2 s of game time, and forever while the game is paused.
    protected static int Ads()
    {
        return Engine.Scene.Count(g => g.name == "AdmobInterst(Clone)");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }
}

public class TitleTests : HostTest
{
    [Fact]
    public void PlayOpensHuntTypeScreenWhoseBackReloadsTitle()
    {
        Run("click 150 500");
        Assert.True(Drew("DrawTexture Main") && Drew("Button birds") && Drew("Button ani"));
        Run("click 50 230");
        Assert.False(Drew("DrawTexture Main"));
        Assert.True(Drew("Button play"));
    }

    [Fact]
    public void SoundToggleIsSavedAndReadBackByTheNextLaunch()
    {
        Run("click 450 500");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Drew("Toggle soundof"));
        Host.Launch();
        Assert.Equal(0, AudioListener.volume);
        Run("click 450 500");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Drew("Toggle sound \""));
        Assert.Equal("true", PlayerPrefs.GetString("SOUND", ""));
    }

    [Fact]
    public void HelpShowsFullScreenHelpAndBackReturnsToTitle()
    {
        Run("click 1100 500");
        Assert.True(Drew("DrawTexture Help copy \"\" (0, 0, 1280, 720)"));
        Run("click 50 230");
        Assert.False(Drew("DrawTexture Help copy"));
        Assert.True(Drew("Button help"));
    }

    [Fact]
    public void MorePausesAndOpensTheStore()
    {
        Run("click 750 500", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Ads());
        Assert.Contains(Engine.Log, line => line.StartsWith("OpenURL https://play.google.com/store/apps/developer"));
    }

    // Opens the hunt type's level list with Levels saved as 1, then 2, then 3, clicks a level and gives
    // the scene loaded and the kill target: level 2 with 1 and 2 saved, level 1, level 3 with 2 and 3.
    static void AssertLevelsOpen(string hunt, params (int, int)[] expected)
    {
        Run("click 150 500", hunt);
        Assert.Equal(2, Engine.Drew.Count(d => d.StartsWith("DrawTexture lock")));
        (int, string)[] picks = { (1, "click 650 370"), (1, "click 420 370"), (2, "click 900 370"), (2, "click 650 370"), (3, "click 900 370") };
        for (int i = 0; i < picks.Length; i++)
        {
            PlayerPrefs.SetInt("Levels", picks[i].Item1);
            PlayerPrefs.Save();
            Host.Launch();
            Run("click 150 500", hunt, picks[i].Item2);
            Assert.Equal(expected[i], (Application.loadedLevel, GameManager.ENEMIES_TO_BE_KILLED));
        }
    }

    [Fact]
    public void BirdLevelsOpenAsTheSavedLevelsAllow()
    {
        AssertLevelsOpen("click 550 370", (0, 0), (3, 3), (0, 3), (4, 6), (6, 6));
    }

    [Fact]
    public void AnimalLevelsOpenAsTheSavedLevelsAllow()
    {
        AssertLevelsOpen("click 800 370", (0, 0), (1, 6), (0, 6), (2, 10), (5, 10));
    }

    [Fact]
    public void EscapeQuits()
    {
        Run("key Escape");
        Assert.True(Engine.Quit);
    }
}
