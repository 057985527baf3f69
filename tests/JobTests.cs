/*
 * Plays the example end to end: each test feeds typed commands to Program.Run with the console
 * captured, then checks the printed scene loads, show snapshots, ad, page and sound lines, and the
 * saved values. The constructor resets the static state a new run would otherwise inherit, and the
 * engine's statics force the tests to run one at a time. Shows and Scenes cut the output into
 * snapshots and into the order of loaded scenes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of the game, played through the example's own scenes and typed commands.</summary>
public class JobTests
{
    /// <summary>
    /// Three taps, each followed by one frame, reach Scene1 with Character0, which is tappable even
    /// with nothing saved.
    /// </summary>
    const string ToScene1 = "tap Play\ntap Single\ntap Character0";

    /// <summary>A new start of the game: nothing saved, time running, sound on.</summary>
    public JobTests()
    {
        // Deleting a file that does not exist does not throw, so this works on the first run too.
        File.Delete(PlayerPrefs.file);
        Time.timeScale = 1;
        AudioListener.pause = false;
        // The banner list is static and Run never clears it, so a banner from an earlier test
        // would otherwise appear in this test's shows.
        GoogleMobileAds.Api.BannerView.onScreen.Clear();
    }

    /// <summary>
    /// Joins with newlines, so an argument such as ToScene1 that holds newlines becomes several
    /// commands. Run saves on reaching the end of input, and PlayerPrefs keeps its values in memory
    /// afterwards for the asserts.
    /// </summary>
    static string Play(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    // What each `show` printed, up to the next one.
    static string[] Shows(string output) => Regex.Split(output, "^scene ", RegexOptions.Multiline).Skip(1).ToArray();

    /// <summary>
    /// Frame prints "[scene] NAME" on each load, so this gives every loaded scene in order, reloads
    /// included.
    /// </summary>
    static string[] Scenes(string output) => Regex.Matches(output, @"\[scene\] (\w+)").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// Loads first so the file's other keys survive, then writes the file before Play, whose Run
    /// loads it again.
    /// </summary>
    static void Save(string key, float value)
    {
        PlayerPrefs.Load();
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }

    [Fact]
    public void MainMenuShowsAdsOpensPagesAndTheNotificationPanel()
    {
        // Each tap runs one frame, so the notification panel shows in the first snapshot and is
        // gone after its own tap.
        var output = Play("tap RateUs", "tap MoreGames", "tap PrivacyPolicy", "tap Notification", "show", "tap NotificationPanel", "show", "tap Play");
        Assert.Contains("[ad] banner YOUR_ADMOB_BANNER_ID", output);
        Assert.Contains("[ad] interstitial YOUR_ADMOB_INTERSTITIAL_ID", output);
        // The three page taps must print their urls in this order.
        Assert.Matches(@"\[url\] .*details\?id=.*\n\[url\] .*developer\?id=.*\n\[url\] .*PRIVACY_POLICY", output);
        var shows = Shows(output);
        Assert.Contains("\nNotificationPanel\n", shows[0]);
        Assert.DoesNotContain("\nNotificationPanel\n", shows[1]);
        Assert.Equal(new[] { "MainMenu", "Mode_Selection" }, Scenes(output));
    }

    [Fact]
    public void TheMenuBannerLeavesWithTheMenu()
    {
        var shows = Shows(Play("tap Play", "show", "tap Back", "show"));
        // Leaving the menu must take its banner off the list.
        Assert.DoesNotMatch("(?m)^banner ", shows[0]);
        // Exactly one banner on returning, so reloading the menu must not stack a second banner on
        // the first.
        Assert.Single(Regex.Matches(shows[1], "(?m)^banner YOUR_ADMOB_BANNER_ID$"));
    }

    [Fact]
    public void ModeSelectionLeadsToEachSceneAndShowsOneInterstitial()
    {
        var output = Play("tap Play", "wait 1", "tap Back", "tap Play", "tap Two", "tap MainMenu", "tap Play", "tap Single");
        Assert.Equal(new[] { "MainMenu", "Mode_Selection", "MainMenu", "Mode_Selection", "Scene2", "MainMenu", "Mode_Selection", "CharacterSelection" }, Scenes(output));
        // Index 2 is the text after the second scene line: the first visit to Mode_Selection,
        // including its one-second wait, up to the next load.
        var modeSelection = output.Split("[scene] ")[2];
        Assert.Single(Regex.Matches(modeSelection, @"\[ad\] interstitial"));
    }

    [Fact]
    public void SavedScoreUnlocksCharactersAndAPickStartsScene1()
    {
        Save("Score", 10);
        var output = Play("tap Play", "tap Single", "tap Character4", "tap Character3");
        // A Score of 10 leaves Character4 locked, while the Character3 tap starts Scene1 and saves
        // index 3.
        Assert.Contains("refused: Character4 is locked", output);
        Assert.Equal("Scene1", Scenes(output).Last());
        Assert.Equal(3, PlayerPrefs.GetInt("CharacterSelected"));
    }

    [Fact]
    public void ALowerScoreInALaterGameKeepsCharactersUnlocked()
    {
        // The first game scores 2 coins and the second only 1; "wait 3" and "wait 2" give the
        // spawner time to make a coin before each hit.
        var show = Shows(Play(ToScene1, "wait 3", "hit Player Coin(Clone)", "wait 2", "hit Player Coin(Clone)", "tap MainMenu",
            ToScene1, "wait 3", "hit Player Coin(Clone)", "tap MainMenu", "tap Play", "tap Single", "show"))[0];
        // Character2 must stay unlocked, and the saved Score must stay 2, the best game rather
        // than the last.
        Assert.Contains("\nCharacter2\n", show);
        Assert.Equal(2, PlayerPrefs.GetFloat("Score"));
    }

    [Theory]
    [InlineData(0.99f, 1)]
    [InlineData(1f, 2)]
    [InlineData(2f, 3)]
    [InlineData(44.99f, 10)]
    [InlineData(45f, 11)]
    public void UnlockThresholdsHoldAtTheirEdges(float score, int unlocked)
    {
        Save("Score", score);
        var show = Shows(Play("tap Play", "tap Single", "show"))[0];
        // Counts character lines with nothing after the name; a locked button gets " locked" and
        // would not match, so 45 unlocks all eleven and 0.99 only the first.
        Assert.Equal(unlocked, Regex.Matches(show, @"^Character\d+$", RegexOptions.Multiline).Count);
    }

    [Fact]
    public void Scene1ShowsTheChosenCarAndSteeringButton()
    {
        Save("Score", 2);
        // The Style1 choice made in CharacterSelection must decide which steering button Scene1
        // activates.
        var show = Shows(Play("tap Play", "tap Single", "tap Style1", "tap MainMenu", "tap Play", "tap Single", "tap Character2", "show"))[0];
        Assert.Contains("\nCar2\n", show);
        Assert.Contains("\nRightButton1\n", show);
        Assert.DoesNotContain("\nCar0\n", show);
        Assert.DoesNotContain("\nRightButton0\n", show);
    }

    [Fact]
    public void CarDrivesAlongItsHeadingAndTurnsOnlyWhileHeld()
    {
        var shows = Shows(Play(ToScene1, "wait 1", "show", "hold RightButton0", "wait 1", "release RightButton0", "wait 1", "show"));
        // While the heading is 0, Translate only adds to y, so after one second the car has moved
        // straight up.
        Assert.Contains("\nPlayer at (0, 10.17) heading 0\n", shows[0]);
        Assert.Contains("\nPlayer at (9.61, 1.62) heading 195.3\n", shows[1]);
    }

    [Fact]
    public void CoinsSpawnAndScoreAndTheDriftZoneSounds()
    {
        // "wait 3" lets a coin appear at one of the three spawn points before the hit.
        var output = Play(ToScene1, "wait 3", "show", "hit Player Coin(Clone)", "show", "hit Player DriftZone");
        var shows = Shows(output);
        Assert.Matches(@"\nCoin\(Clone\) at \((-3, 5|0, 10|3, 15)\) heading 0\n", shows[0]);
        // Picking up the coin must raise the score text to 1 and remove the coin from the scene.
        Assert.Contains("\nScore text \"1\"\n", shows[1]);
        Assert.DoesNotContain("Coin(Clone)", shows[1]);
        Assert.Equal(1, PlayerPrefs.GetFloat("Score"));
        Assert.Contains("[sound] DriftSound", output);
    }

    [Fact]
    public void CrashHidesTheCarThenShowsAnAdAndTheGameOverPanel()
    {
        var output = Play(ToScene1, "hit Player Track", "show", "wait 1", "show", "hit Player DriftZone");
        var shows = Shows(output);
        Assert.Contains("[sound] CrashSound", output);
        // The crash hides the car at once, while the panel is still missing from the same
        // snapshot.
        Assert.Matches(@"\nPlayer at .* hidden\n", shows[0]);
        Assert.DoesNotContain("GameOverPanel", shows[0]);
        Assert.Contains("[ad] unity YOUR_UNITY_ADS_GAME_ID", shows[0]);
        // After a second, the panel is active and time is stopped.
        Assert.StartsWith("Scene1, time scale 0\n", shows[1]);
        Assert.Contains("\nGameOverPanel\n", shows[1]);
        // The car's collider is off, so the drift zone no longer touches it.
        Assert.DoesNotContain("[sound] DriftSound", output);
    }

    [Fact]
    public void HighScoreIsKeptAcrossGamesAndRuns()
    {
        // Two coins make the high score 2; Restart must reset the current score to 0 and keep the
        // high score.
        var first = Shows(Play(ToScene1, "wait 3", "hit Player Coin(Clone)", "wait 2", "hit Player Coin(Clone)", "wait 1", "show", "tap Restart", "show"));
        Assert.Contains("\nHighScore text \"2\"\n", first[0]);
        Assert.Contains("\nScore text \"0\"\n", first[1]);
        Assert.Contains("\nHighScore text \"2\"\n", first[1]);
        // A second run must read the high score back from the saved file.
        var next = Shows(Play(ToScene1, "show"))[0];
        Assert.Contains("\nHighScore text \"2\"\n", next);
    }

    [Fact]
    public void PauseStopsTimeUntilResumeAndRestartOrMainMenuLeave()
    {
        var output = Play(ToScene1, "tap Pause", "show", "wait 5", "show", "tap Resume", "show", "tap Restart", "tap MainMenu");
        var shows = Shows(output);
        // The text after the first Scene1 load must contain an interstitial.
        Assert.Contains("[ad] interstitial", output.Split("[scene] Scene1")[1]);
        Assert.StartsWith("Scene1, time scale 0\n", shows[0]);
        Assert.Contains("\nPauseMenu\n", shows[0]);
        // At time scale 0 each frame's deltaTime is 0, so "wait 5" neither moves the car beyond
        // its 0.17 nor spawns a coin.
        Assert.Contains("\nPlayer at (0, 0.17) heading 0\n", shows[1]);
        Assert.DoesNotContain("Coin(Clone)", shows[1]);
        Assert.StartsWith("Scene1, time scale 1\n", shows[2]);
        Assert.DoesNotContain("PauseMenu", shows[2]);
        // Restart reloads Scene1 and MainMenu leaves it, so the last three loads are Scene1,
        // Scene1, MainMenu.
        Assert.Equal(new[] { "Scene1", "Scene1", "MainMenu" }, Scenes(output).TakeLast(3));
    }

    [Fact]
    public void MusicButtonMutesAndUnmutesAllAudio()
    {
        // Audio is paused after the third tap and stays paused through the static
        // AudioListener.pause into Scene1, so the drift hit prints no sound.
        var output = Play("tap MusicOn", "show", "tap MusicOff", "show", "tap MusicOn", ToScene1, "hit Player DriftZone");
        var shows = Shows(output);
        Assert.StartsWith("MainMenu, time scale 1, audio paused\n", shows[0]);
        Assert.Contains("\nMusicOff\n", shows[0]);
        Assert.DoesNotContain("\nMusicOn\n", shows[0]);
        Assert.StartsWith("MainMenu, time scale 1\n", shows[1]);
        Assert.Contains("\nMusicOn\n", shows[1]);
        Assert.DoesNotContain("[sound]", output);
    }

    [Fact]
    public void TwoPlayersScoreApartAndTheHigherScoreWinsOnceBothCrash()
    {
        // Only Player1 takes a coin; no winner text may appear until Player2 has crashed too.
        var output = Play("tap Play", "tap Two", "wait 3", "hit Player1 Coin(Clone)", "hit Player1 Track", "show", "hit Player2 Track", "show", "tap Restart", "show");
        var shows = Shows(output);
        Assert.Contains("\nScore1 text \"1\"\n", shows[0]);
        Assert.Contains("\nScore2 text \"0\"\n", shows[0]);
        Assert.DoesNotContain("wins", shows[0]);
        Assert.Contains("\nPlayer1Win text \"Player 1 wins\"\n", shows[1]);
        Assert.Equal(new[] { "Scene2", "Scene2" }, Scenes(output).TakeLast(2));
        // Restart rebuilds Scene2, so the score is 0 again and every result text is disabled.
        Assert.Contains("\nScore1 text \"0\"\n", shows[2]);
        Assert.DoesNotContain("wins", shows[2]);
    }

    [Theory]
    [InlineData("hit Player2 Coin(Clone)", "Player2Win text \"Player 2 wins\"")]
    [InlineData("wait 0", "Draw text \"Draw\"")]
    public void LowerScoreLosesAndEqualScoresDraw(string scoring, string result)
    {
        // "wait 0" runs no frame, so in that case neither player scores and the result is a draw.
        var show = Shows(Play("tap Play", "tap Two", "wait 3", scoring, "hit Player1 Track", "hit Player2 Track", "show"))[0];
        Assert.Contains($"\n{result}\n", show);
    }

    [Fact]
    public void ACrashBeforeARestartDoesNotCountInTheNextGame()
    {
        var show = Shows(Play("tap Play", "tap Two", "hit Player1 Track", "tap Restart", "hit Player2 Track", "show"))[0];
        // Between the Winner line and the Restart line, Show prints the three result texts only
        // when enabled; none may be, so the crash from before the restart must not count.
        Assert.DoesNotContain(" text \"", show.Split("\nWinner\n")[1].Split("\nRestart\n")[0]);
    }

    [Fact]
    public void AddsExitShowsAUnityAdOnceWhenItsSceneStarts()
    {
        // Only the MainMenu scene is built, and its AddsExit must show one Unity ad over these
        // frames, not one per frame.
        var output = Play("wait 1");
        Assert.Single(Regex.Matches(output, @"\[ad\] unity YOUR_UNITY_ADS_GAME_ID"));
        Assert.StartsWith("[scene] MainMenu\n", output);
    }

    [Fact]
    public void TouchesThatUnityIgnoresAreRefused()
    {
        // Each touch fails for a different reason, and none may change the scene.
        var output = Play("tap NotificationPanel", "tap Single", "tap Music", "hold Play");
        Assert.Contains("refused: NotificationPanel is inactive", output);
        Assert.Contains("refused: no Single in scene MainMenu", output);
        Assert.Contains("refused: Music is no button here", output);
        Assert.Contains("refused: Play is no steering button", output);
        Assert.Equal(new[] { "MainMenu" }, Scenes(output));
    }
}
