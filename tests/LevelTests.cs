/*
 * Plays whole levels through the host's text commands, then checks the scene, the log, the drawn
 * lines and GameManager's statics. Each test starts from HostTest's fresh launch with no saved
 * prefs and reaches a level through the title screen's clicks. Objects are looked up by name in
 * Engine.Scene, so each name checked must be unique at that moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : HostTest
{
    /// <summary>
    /// Clicks Play, then the given hunt type ("click 800 370" for animals, "click 550 370" for
    /// birds), then the level at (420, 370). With no saved prefs this loads build index 1 for
    /// animals and 3 for birds.
    /// </summary>
    static void OpenFirstLevel(string hunt)
    {
        Run("click 150 500", hunt, "click 420 370");
    }

    static GameObject Find(string name)
    {
        // Single throws when the name matches no object or more than one.
        return Engine.Scene.Single(g => g.name == name);
    }

    static string Clip(string name)
    {
        return Find(name).GetComponent<Animation>().playing;
    }

    [Fact]
    public void TimerRunsOutIntoGameOverThenRestartAndMenu()
    {
        OpenFirstLevel("click 800 370");
        // 01:15 is 75 seconds, so the 76-second wait below outlasts the timer.
        Assert.True(Drew("Label - \"Time: 01:15\""));
        Run("shoot Stag1", "wait 76");
        Assert.True(Drew("DrawTexture Draw1") && GameManager.Levelfaild);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Ads());
        // The button at (700, 370) restarts build index 1 with the timer, kill count and time
        // scale reset.
        Run("click 700 370");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameManager.Levelfaild);
        Assert.Equal(0, GameManager.Animals_KILLED);
        Assert.True(Drew("Label - \"Time: 01:15\""));
        // Runs out the timer a second time, then the button at (550, 370) goes back to the title.
        Run("wait 76", "click 550 370");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ShootingTheTargetClearsTheLevelAndNextSavesProgress()
    {
        OpenFirstLevel("click 800 370");
        // The first level's target is 6, so five kills leave the level open and the sixth clears
        // it.
        Run("wait 2.5", "shoot Stag1", "shoot Stag2", "shoot Stag3", "shoot Stag4", "shoot Stag5");
        Assert.False(Drew("DrawTexture Draw2"));
        Run("shoot Stag6", "wait 1");
        Assert.True(Drew("DrawTexture Draw2") && GameManager.LEVEL_CLEARED);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Ads());
        Run("click 790 370");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("Levels", 1));
        Assert.Equal(10, GameManager.ENEMIES_TO_BE_KILLED);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Drew("DrawTexture Draw2"));
    }

    [Fact]
    public void SetEnemiesMapsTheLoadedLevelToTheKillTarget()
    {
        // Targets are listed by build index. The 99 set before each call shows where setEnemies
        // leaves the count alone: on the title and on indexes 5 and 6.
        int[] targets = { 99, 6, 10, 3, 6, 99, 99 };
        for (int level = 0; level < targets.Length; level++)
        {
            Application.LoadLevel(level);
            // LoadLevel only queues the level, and this frame builds it.
            Engine.Frame();
            GameManager.ENEMIES_TO_BE_KILLED = 99;
            Complete.setEnemies();
            Assert.Equal(targets[level], GameManager.ENEMIES_TO_BE_KILLED);
        }
    }

    // Each animal stands on its first waypoint; the next ones are 4 units along x, then along z.
    // With a second's pause at each, it is on its way to the second at 1.5 s, standing at the third
    // at 5 s, and back at the second by 8 s.
    static void AssertPatrols(string animal, string moving, float height)
    {
        Vector3 start = Find(animal).transform.position;
        Run("wait 1.5");
        Vector3 position = Find(animal).transform.position;
        Assert.Equal(moving, Clip(animal));
        Assert.InRange(position.x - start.x, 1, 3);
        Run("wait 3.5");
        position = Find(animal).transform.position;
        Assert.InRange(position.z - start.z, 3.4f, 4.6f);
        Run("wait 0.1");
        // No movement over 0.1 s shows the animal is standing in its pause at the third waypoint.
        Assert.Equal(position, Find(animal).transform.position);
        Run("wait 3");
        position = Find(animal).transform.position;
        Assert.InRange(position.z - start.z, -0.1f, 0.6f);
        Assert.InRange(position.x - start.x, 3.4f, 4.6f);
        // Compared exactly, because the waypoints share the start's height and the ground plane at
        // 0 never lifts a stag or the elephant.
        Assert.Equal(height, position.y);
    }

    [Fact]
    public void StagPatrolsStandsStillInThePauseAndDiesOfAShot()
    {
        OpenFirstLevel("click 800 370");
        Assert.Equal("idle", Clip("Stag1"));
        AssertPatrols("Stag1", "walk", 0);
        Run("shoot Stag1", "shoot Stag1");
        Vector3 dead = Find("Stag1").transform.position;
        Run("wait 1");
        Assert.Equal("death", Clip("Stag1"));
        // A dead stag stays where it fell.
        Assert.Equal(dead, Find("Stag1").transform.position);
        Assert.Equal(1, GameManager.Animals_KILLED);
        Assert.Equal("walk", Clip("Stag2"));
        // End's trigger sets timeScale to 0 (checked in the last test), so frames give a deltaTime
        // of 0 and Stag2 holds still.
        Run("enter End");
        Vector3 paused = Find("Stag2").transform.position;
        Run("wait 1");
        Assert.Equal(paused, Find("Stag2").transform.position);
    }

    [Fact]
    public void BirdFliesItsPatrolAndDiesOfAShot()
    {
        OpenFirstLevel("click 550 370");
        AssertPatrols("Bird1", "fly", 10);
        Run("shoot Bird1", "shoot Bird1", "wait 1");
        Assert.Equal("death", Clip("Bird1"));
        Assert.Equal(1, GameManager.Animals_KILLED);
    }

    [Fact]
    public void ElephantWalksItsPatrolAndTurnsBack()
    {
        OpenFirstLevel("click 800 370");
        AssertPatrols("Elephant", "walk", 0);
    }

    [Fact]
    public void EndMakesOneAdAndItsTriggerPausesAndTagsTheText()
    {
        OpenFirstLevel("click 800 370");
        // Opening the level already leaves one ad clone in the scene.
        Assert.Equal(1, Ads());
        Run("enter End");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Goat", Find("Text").tag);
    }
}
