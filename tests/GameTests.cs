/*
 * Drives the program through Program.Command as a player would, then checks the scene, the HUD
 * texts that GUI.drawn kept from the last OnGUI pass, object positions and the totals saved in
 * PlayerPrefs. The constructor resets the static state that the tests share (the PlayerPrefs file,
 * time scale, volume and quit flag) and loads the menu, which is why the tests run one at a time.
 * A click or key takes effect during the next frame and a scene load happens at that frame's end,
 * so most checks follow at least one played frame. Each frame is 0.02 s of play.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program at the menu with empty PlayerPrefs and plays it by its commands.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Engine.quit = false;
        Program.Start();
    }

    static void Play(params string[] commands)
    {
        foreach (var command in commands) Program.Command(command);
    }

    /// <summary>
    /// GUI.drawn holds only the last frame's texts, so this is the newest HUD text with that start.
    /// </summary>
    static string Hud(string start) => GUI.drawn.Last(t => t.StartsWith(start));
    static int Score() => int.Parse(Regex.Match(Hud("Score"), @"Score: (\d+)").Groups[1].Value);
    static float X(string name) => GameObject.Find(name).transform.position.x;
    static int Count(string name) => Engine.objects.Count(o => o.name == name);

    [Fact]
    public void MainMenuButtonsLoadTheirScenesAndQuit()
    {
        // The click's frame loads the level at its end, so the scene has changed by the time Play
        // returns; Program.Start then goes back to the menu for the next button.
        Play("click Play");
        Assert.Equal("level", Engine.scene);
        Program.Start();
        Play("click Statistics");
        Assert.Equal("stats", Engine.scene);
        Program.Start();
        Play("click Exit");
        Assert.True(Engine.quit);
        // Play stops playing frames while quit is set, so quit is cleared before the next press.
        Engine.quit = false;
        Play("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void AudioSwitchIsStoredAndAppliedByTheLevel()
    {
        // The extra frame redraws the menu after the click, so drawn shows the button's new text.
        Play("click Audio Enabled", "wait");
        Assert.Equal(1, PlayerPrefs.GetInt("disableAudio"));
        Assert.Contains("[Audio Disabled]", GUI.drawn);
        Play("click Play");
        Assert.Equal(0, AudioListener.volume);
        Program.Start();
        Play("click Audio Disabled", "click Play");
        Assert.Equal(0, PlayerPrefs.GetInt("disableAudio"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void OtherAudioSettingsLeaveTheVolumeAsItWas()
    {
        // 2 is neither 0 nor 1, the two values the menu's switch writes.
        PlayerPrefs.SetInt("disableAudio", 2);
        AudioListener.volume = 0.5f;
        Play("click Play");
        Assert.Equal(0.5f, AudioListener.volume);
        Engine.Load("gameOver");
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void PlayerRunsRightAndScoreGrowsWithTime()
    {
        // The click's frame only loads the level; the 25 frames after it are 0.5 s of play.
        Play("click Play", "wait 25");
        Assert.InRange(Score(), 49, 50);
        Assert.InRange(X("Player"), 4.5f, 5.5f);
    }

    [Fact]
    public void PauseStopsPlayUntilTheNextPress()
    {
        Play("click Play", "wait 10", "key Escape");
        // The press that pauses does not also resume in the same frame.
        Assert.True(GameObject.Find("pausedGUI").GetComponent<Renderer>().enabled);
        int score = Score();
        float x = X("Player");
        Play("wait 20");
        Assert.Equal(score, Score());
        Assert.Equal(x, X("Player"));
        Play("mouse 1", "wait 10");
        Assert.False(GameObject.Find("pausedGUI").GetComponent<Renderer>().enabled);
        Assert.True(Score() > score);
        Play("mouse 1");
        Assert.True(GameObject.Find("pausedGUI").GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void TwoJumpsFollowInTheAirUntilLanding()
    {
        Play("click Play", "wait 5", "button Jump", "wait 5");
        Assert.True(GameObject.Find("Player").transform.position.y > 1);
        Play("mouse 0", "wait 5", "button Jump", "wait 5", "button Jump", "wait 5");
        Assert.Equal(3, PlayerPrefs.GetInt("totalJumps"));
        // 150 frames, or 3 s, bring the player down again, so the next press counts as a jump.
        Play("wait 150", "button Jump", "wait");
        Assert.Equal(4, PlayerPrefs.GetInt("totalJumps"));
    }

    [Fact]
    public void PickupsAddScoreAndCountsAndDisappear()
    {
        // 65 frames pass the first round at x 8 to 12; of the three CPU pickups, the collected one
        // is gone and two remain.
        Play("click Play", "wait 65");
        Assert.Equal("Clouds: 0\nCPU: 1\nHDD: 1\nRAM: 1", Hud("Clouds"));
        Assert.InRange(Score(), 3129, 3130);
        Assert.Equal(2, Count("CPU"));
    }

    [Fact]
    public void NinePickupsFormACloud()
    {
        // 170 frames reach past the last round at x 32, so all nine are collected and turned into
        // one cloud.
        Play("click Play", "wait 170");
        Assert.Equal("Clouds: 1\nCPU: 0\nHDD: 0\nRAM: 0", Hud("Clouds"));
        Assert.InRange(Score(), 14339, 14340);
    }

    [Fact]
    public void AtMostOneCloudFormsInAFrame()
    {
        Play("click Play");
        var hud = GameObject.Find("Main Camera").GetComponent<HUDScript>();
        // Six of each would make two clouds of three each, yet one frame forms only one; the
        // second forms in the next frame.
        hud.CloudCPU(6);
        hud.CloudHDD(6);
        hud.CloudRAM(6);
        Play("wait");
        Assert.Equal("Clouds: 1\nCPU: 3\nHDD: 3\nRAM: 3", Hud("Clouds"));
        Play("wait");
        Assert.Equal("Clouds: 2\nCPU: 0\nHDD: 0\nRAM: 0", Hud("Clouds"));
    }

    [Fact]
    public void FallingIntoThePitEndsAndSavesTheRun()
    {
        // 400 frames, or 8 s, carry the player past the end of the ground into the pit.
        Play("click Play", "wait 400");
        Assert.Equal("gameOver", Engine.scene);
        int score = PlayerPrefs.GetInt("score");
        Assert.True(score > 14000);
        Assert.Equal(score, PlayerPrefs.GetInt("highScore"));
        Assert.Equal(new[] { 3, 3, 3, 1, 1 }, new[] { "totalCPU", "totalHDD", "totalRAM", "totalClouds", "totalDeaths" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.InRange(PlayerPrefs.GetFloat("totalPlayed"), 5, 7);
        // A lower score leaves the high score alone.
        Play("click Play Again", "wait 5", "button Jump", "wait 400");
        Assert.True(PlayerPrefs.GetInt("score") < score);
        Assert.Equal(score, PlayerPrefs.GetInt("highScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalDeaths"));
    }

    [Fact]
    public void GameOverScreenShowsTheRunAndItsButtons()
    {
        PlayerPrefs.SetInt("score", 1234);
        PlayerPrefs.SetInt("highScore", 5678);
        PlayerPrefs.SetInt("totalClouds", 2);
        // Loading directly plays no frame, so the wait runs Start and OnGUI to fill GUI.drawn.
        Engine.Load("gameOver");
        Play("wait");
        Assert.Equal(new[] { "Score: 1234\nHigh Score: 5678", "Clouds: 2", "[Play Again]", "[Main Menu]" }, GUI.drawn.Distinct());
        Play("click Play Again");
        Assert.Equal("level", Engine.scene);
        Engine.Load("gameOver");
        Play("click Main Menu");
        Assert.Equal("menu", Engine.scene);
        Engine.Load("gameOver");
        Play("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StatisticsScreenShowsSavedTotals()
    {
        foreach (var (key, value) in new[] { ("highScore", 9), ("totalDeaths", 8), ("totalJumps", 7), ("totalCPU", 5), ("totalHDD", 4), ("totalRAM", 3), ("totalClouds", 2) })
            PlayerPrefs.SetInt(key, value);
        PlayerPrefs.SetFloat("totalPlayed", 6.7f);
        Play("click Statistics", "wait");
        // 6.7 s shows as 6: the number is cut down to a whole number, not rounded.
        Assert.Equal(new[] { "High Score: 9\nGames Played: 8\nTimes Jumped: 7\nTime Played: 6", "CPU: 5\nHDD: 4\nRAM: 3\nClouds: 2", "[Main Menu]" },
            GUI.drawn.Distinct().Where(t => t != ""));
        Play("click Main Menu");
        Assert.Equal("menu", Engine.scene);
        Play("click Statistics", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void DestroyersClearWhatThePlayerLeftBehind()
    {
        Play("click Play");
        float player = X("Player"), destroyer = X("Destroyer");
        Play("wait 50");
        // The destroyer moves 0.75 of the player's distance, compared to three decimal places.
        Assert.Equal(0.75f * (X("Player") - player), X("Destroyer") - destroyer, 3);

        SceneManager.scenes["clearing"] = () =>
        {
            foreach (var x in new[] { 0, 10 })
            {
                Program.Box(Program.Make("Paused", x, 0, "pausedGUI"), 1, 1, false);
                Program.Box(Program.Make("Sky", x, 0, "sky"), 1, 1, false);
                Program.Box(Program.Make("Plain", x, 0), 1, 1, false);
                // Parent sits at y 9, outside both trigger boxes, so only its child touches them.
                Program.Box(Program.Make("Child", x, 0, null, Program.Make("Parent", x, 9).transform), 1, 1, false);
            }
            Program.Box(Program.Make("Destroyer", 0, 0), 1, 1, true).gameObject.AddComponent<DestroyerScript>();
            Program.Box(Program.Make("Background", 10, 0), 1, 1, true).gameObject.AddComponent<BackgroundDestroyerScript>();
        };
        Engine.Load("clearing");
        Play("wait");
        // Both pausedGUI objects survive, along with one each of Sky, Plain, Child and Parent;
        // whether the Destroyer itself remains is left out.
        Assert.Equal(new[] { "Paused", "Sky", "Paused", "Plain", "Child", "Parent", "Background" }.OrderBy(n => n),
            Engine.objects.Select(o => o.name).Where(n => n != "Destroyer").OrderBy(n => n));
    }
}
