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
        Run("click 750 500");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(Engine.Log, line => line.StartsWith("OpenURL https://play.google.com/store/apps/developer"));
    }

    // Opens the hunt type's level list with Levels saved as given, clicks a level and gives the scene
    // loaded and the kill target.
    static (int, int) OpenLevel(int levels, string hunt, string level)
    {
        PlayerPrefs.SetInt("Levels", levels);
        PlayerPrefs.Save();
        Host.Launch();
        Run("click 150 500", hunt, level);
        return (Application.loadedLevel, GameManager.ENEMIES_TO_BE_KILLED);
    }

    [Fact]
    public void BirdLevelsOpenAsTheSavedLevelsAllow()
    {
        Run("click 150 500", "click 550 370");
        Assert.Equal(2, Engine.Drew.Count(d => d.StartsWith("DrawTexture lock")));
        Assert.Equal((0, 0), OpenLevel(1, "click 550 370", "click 650 370"));
        Assert.Equal((3, 3), OpenLevel(1, "click 550 370", "click 420 370"));
        Assert.Equal((0, 3), OpenLevel(2, "click 550 370", "click 900 370"));
        Assert.Equal((4, 6), OpenLevel(2, "click 550 370", "click 650 370"));
        Assert.Equal((6, 6), OpenLevel(3, "click 550 370", "click 900 370"));
    }

    [Fact]
    public void AnimalLevelsOpenAsTheSavedLevelsAllow()
    {
        Run("click 150 500", "click 800 370");
        Assert.Equal(2, Engine.Drew.Count(d => d.StartsWith("DrawTexture lock")));
        Assert.Equal((0, 0), OpenLevel(1, "click 800 370", "click 650 370"));
        Assert.Equal((1, 6), OpenLevel(1, "click 800 370", "click 420 370"));
        Assert.Equal((0, 6), OpenLevel(2, "click 800 370", "click 900 370"));
        Assert.Equal((2, 10), OpenLevel(2, "click 800 370", "click 650 370"));
        Assert.Equal((5, 10), OpenLevel(3, "click 800 370", "click 900 370"));
    }

    [Fact]
    public void EscapeQuits()
    {
        Run("key Escape");
        Assert.True(Engine.Quit);
    }
}
