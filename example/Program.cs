// The host's part of the game, which Unity's editor and player do on a phone: builds each scene's
// objects in code with the fields and buttons that the scene would wire, starts in MainMenu, and
// takes the player's touches as typed commands, one a line, running one frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps the scene building and the typed-touch dispatch together. Between commands, its only state
/// of its own is the steering map. Everything else a command reads lives in SceneManager's object
/// list, which each scene load replaces.
/// </summary>
public static class Program
{
    /// <summary>Steering button name → the car whose OnRightTurn a press calls.</summary>
    static readonly Dictionary<string, GameObject> steering = new Dictionary<string, GameObject>();

    public static void Main() => Run(Console.In);

    public static void Run(TextReader input)
    {
        // Makes float.TryParse in "wait 1.5" and Show's number formats use a dot whatever the
        // machine's locale, which the tests' expected text such as "(0, 10.17)" depends on.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Loaded before the first scene exists, so any script that reads saved values in its Start
        // already sees the file's contents.
        PlayerPrefs.Load();
        // Must be set before the first Frame, because Frame calls build with the pending scene's
        // name.
        SceneManager.build = Build;
        // LoadScene only marks the scene as pending; the Frame after it clears the list, builds
        // MainMenu and runs Start, so the first typed command already finds the menu's buttons.
        SceneManager.LoadScene("MainMenu");
        SceneManager.Frame();
        // Stops at the end of input or at a line that is "quit" after trimming; repeated spaces
        // give no empty words, and an empty line falls to the help text in Command but still runs
        // its frame.
        for (string line; (line = input.ReadLine()) != null && line.Trim() != "quit";)
            Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        // Reached only when the loop ends normally; an exception thrown by a command skips the
        // save.
        PlayerPrefs.Save();
    }

    static void Command(string[] words)
    {
        // Null when the command has no second word, which every lookup below then reports as not
        // found.
        string name = words.ElementAtOrDefault(1);
        // Every command, including show, help and refused touches, advances exactly one frame
        // unless wait replaces this count.
        int frames = 1;
        switch (words.FirstOrDefault())
        {
            case "show":
                Show();
                break;
            case "tap":
                // Touchable has already printed why the name was refused.
                if (Touchable(name) is not GameObject target) break;
                var button = target.GetComponent<Button>();
                // An active object without a Button, such as a steering button or a script holder,
                // is refused rather than clicked.
                if (button == null) Console.WriteLine($"refused: {name} is no button here");
                else if (!button.interactable) Console.WriteLine($"refused: {name} is locked");
                else button.onClick();
                break;
            case "hold":
            case "release":
                if (Touchable(name) == null) break;
                // The press goes to every script on the car mapped to this name, not to the button
                // object; hold sends 1 and release sends 0.
                if (steering.TryGetValue(name, out var car)) car.SendMessage("OnRightTurn", words[0] == "hold" ? 1f : 0f);
                else Console.WriteLine($"refused: {name} is no steering button");
                break;
            case "hit":
                // Both names are looked up even when the first fails, so each missing or inactive
                // name prints its own refusal.
                GameObject first = Touchable(name), second = Touchable(words.ElementAtOrDefault(2));
                // Unity's physics reports no touch of an inactive object or a disabled collider.
                if (first?.GetComponent<Collider2D>() is { enabled: true } && second?.GetComponent<Collider2D>() is { enabled: true } collider)
                    first.SendMessage("OnTriggerEnter2D", collider);
                break;
            // A wait whose seconds do not parse falls to the default case, printing the help text
            // and running one frame.
            case "wait" when float.TryParse(name, out var seconds):
                // Sixty frames per second: "wait 1" gives 60, "wait 0.5" gives 30, "wait 0" gives
                // 0 so no frame runs, and a negative time also runs none.
                frames = (int)Math.Round(seconds * 60);
                break;
            default:
                Console.WriteLine("commands: show, tap NAME, hold NAME, release NAME, hit CAR NAME, wait SECONDS, quit");
                break;
        }
        // Frames run after the command's effect, so a scene change that a tap requests is built in
        // the first of them.
        for (int i = 0; i < frames; i++) SceneManager.Frame();
    }

    /// <summary>The active object of that name in the loaded scene, or null with a line saying why.</summary>
    static GameObject Touchable(string name)
    {
        // Searches in creation order, so among several clones with the same name, such as
        // Coin(Clone), the earliest-made active one is picked.
        var found = SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeSelf);
        // Separates an object that exists but is inactive from a name the loaded scene lacks
        // entirely; the tests expect both wordings.
        if (found == null)
            Console.WriteLine(SceneManager.objects.Any(o => o.name == name)
                ? $"refused: {name} is inactive" : $"refused: no {name} in scene {SceneManager.name}");
        return found;
    }

    static void Show()
    {
        // Every snapshot begins with "scene ", which the tests use to split the output into
        // separate shows.
        Console.WriteLine($"scene {SceneManager.name}, time scale {Time.timeScale}" + (AudioListener.pause ? ", audio paused" : ""));
        // Inactive objects are left out, and the rest keep the order in which they were created.
        foreach (var o in SceneManager.objects.Where(o => o.activeSelf))
        {
            var line = o.name;
            Vector3 position = o.transform.position;
            float heading = o.transform.rotation.eulerAngles.z;
            // Position and heading are printed only when one is nonzero, rounded to two and one
            // decimals; for example, a y of 10.1666 prints as 10.17.
            if (position.x != 0 || position.y != 0 || heading != 0) line += $" at ({position.x:0.##}, {position.y:0.##}) heading {heading:0.#}";
            // A disabled Text is skipped, which is how the hidden winner and draw texts stay out
            // of the snapshot.
            if (o.GetComponent<Text>() is { enabled: true } text) line += $" text \"{text.text}\"";
            if (o.GetComponent<Button>() is { interactable: false }) line += " locked";
            if (o.GetComponent<SpriteRenderer>() is { enabled: false }) line += " hidden";
            Console.WriteLine(line);
        }
        // The banner list is static and is not cleared on scene loads, so a banner that is never
        // destroyed stays listed in later scenes.
        foreach (var banner in BannerView.onScreen) Console.WriteLine("banner " + banner);
    }

    /// <summary>Builds the named scene as the editor's scene file would.</summary>
    static void Build(string scene)
    {
        // Cleared before any new steering entry is added; a scene name with no case below builds
        // nothing and leaves an empty scene.
        steering.Clear();
        switch (scene)
        {
            case "MainMenu":
                var menu = new GameObject("Menu").AddComponent<PlayGame>();
                // The notification panel is itself a button that starts inactive; clicking it
                // calls okButton on the same menu script.
                menu.panelNotification = NewButton("NotificationPanel", menu.okButton, false);
                NewButton("Play", menu.Play);
                NewButton("RateUs", menu.Rateus);
                NewButton("MoreGames", menu.MoreGames);
                NewButton("PrivacyPolicy", menu.PrivacyPolicy);
                NewButton("Notification", menu.notification);
                var music = new GameObject("Music").AddComponent<sound>();
                music.musicon = NewButton("MusicOn", music.Sound);
                // Only one of the two music buttons is active at a start, MusicOn.
                music.musicoff = NewButton("MusicOff", music.Sound, false);
                // Gets no fields wired; it only needs to exist in MainMenu.
                new GameObject("Ads").AddComponent<AddsExit>();
                break;
            case "Mode_Selection":
                var modes = new GameObject("Modes").AddComponent<mode_selector>();
                NewButton("Single", modes.singlePlayer);
                NewButton("Two", modes.twoPlayer);
                NewButton("Back", modes.backCharracter);
                break;
            case "CharacterSelection":
                var characters = new GameObject("Characters").AddComponent<CharacterSelection>();
                // Builds eleven buttons, Character0 to Character10; each lambda captures its own i
                // from Select, so a tap on Character3 calls SelectCharacter(3).
                characters.CharactersArray = Enumerable.Range(0, 11).Select(i => NewButton("Character" + i, () => characters.SelectCharacter(i))).ToArray();
                // Locks all but Character0 when the scene is built; the tests expect a saved Score
                // to make more of them tappable.
                foreach (var character in characters.CharactersArray.Skip(1)) character.GetComponent<Button>().interactable = false;
                NewButton("Style0", () => characters.SelectButton(0));
                NewButton("Style1", () => characters.SelectButton(1));
                break;
            case "Scene1":
                var player = NewCar("Player");
                var control = player.AddComponent<PlayerControl>();
                var gameover = player.AddComponent<Gameover>();
                control.drift = NewSound("DriftSound");
                // The game-over panel starts inactive, so Show lists it only once something
                // activates it.
                gameover.gameOver = NewObject("GameOverPanel", false);
                gameover.gameOverSound = NewSound("CrashSound");
                var cars = new GameObject("Cars").AddComponent<choosedCharacter>();
                // All eleven car objects start inactive; the tests expect the chosen one to show.
                cars.CubeArray = Enumerable.Range(0, 11).Select(i => NewObject("Car" + i, false)).ToArray();
                var steer = new GameObject("Steering").AddComponent<buttonSelector>();
                // Both buttons steer the one player car and both start inactive; the tests expect
                // the chosen style to decide which one shows.
                steer.rightButtonArray = new[] { NewSteering("RightButton0", player, false), NewSteering("RightButton1", player, false) };
                var scores = new GameObject("Scores").AddComponent<Level01PlayerPref>();
                // One Text object is shared by the car's script and the score keeper, so either
                // one's write is what Show prints.
                control.scoreText = scores.ScoreText = NewText("Score", "0");
                scores.yourScoreText = NewText("YourScore", "0");
                scores.highScoreText = NewText("HighScore", "0");
                // Scene1's Restart button calls Restart on the GameManager that Track returns.
                NewButton("Restart", Track().Restart);
                break;
            case "Scene2":
                var player1 = NewCar("Player1").AddComponent<PlayerControl1>();
                var player2 = NewCar("Player2").AddComponent<playerControl2>();
                player1.scoreText = NewText("Score1", "0");
                player2.scoreText = NewText("Score2", "0");
                // Both cars play through the same DriftSound object.
                player1.drift = player2.drift = NewSound("DriftSound");
                NewSteering("Right1", player1.gameObject);
                NewSteering("Right2", player2.gameObject);
                var winner = new GameObject("Winner").AddComponent<checkwinner>();
                // The three result texts start disabled, so none appears in a show until one is
                // enabled.
                winner.player1Win = NewText("Player1Win", "Player 1 wins", false);
                winner.player2Win = NewText("Player2Win", "Player 2 wins", false);
                winner.draw = NewText("Draw", "Draw", false);
                // In two-player mode Restart goes to checkwinner; the GameManager that Track
                // builds has no Restart button here.
                NewButton("Restart", winner.Restart);
                Track();
                break;
        }
    }

    /// <summary>What both tracks share: the coin spawner, the track's edge, the drift zone and the pause menu.</summary>
    static GameManager Track()
    {
        // Three fixed spawn points at (-3, 5), (0, 10) and (3, 15), and a spawnTime of 2.
        var spawn = new GameObject("Spawner").AddComponent<spawner>();
        spawn.spawnPoints = new[] { NewPoint("SpawnPoint0", -3, 5), NewPoint("SpawnPoint1", 0, 10), NewPoint("SpawnPoint2", 3, 15) };
        spawn.spawnTime = 2;
        var coin = new GameObject("Coin") { tag = "fuel" };
        coin.AddComponent<Collider2D>();
        // The constructor put the template into the scene; removing it keeps it out of Show and
        // Touchable, while its Instantiate copies, named Coin(Clone), do join the scene.
        SceneManager.objects.Remove(coin);
        spawn.coins = new[] { coin };
        // The track edge and drift zone have tags and colliders but no placement: a hit comes only
        // from a typed hit command, never from positions.
        new GameObject("Track") { tag = "Track" }.AddComponent<Collider2D>();
        new GameObject("DriftZone") { tag = "drift" }.AddComponent<Collider2D>();
        var game = new GameObject("Game").AddComponent<GameManager>();
        game.pausmenu = NewObject("PauseMenu", false);
        NewButton("Pause", game.pause);
        NewButton("Resume", game.resume);
        // A button named after the MainMenu scene; taps find it by this name.
        NewButton("MainMenu", game.MainMenu);
        return game;
    }

    /// <summary>
    /// Every GameObject joins the loaded scene as it is constructed; an inactive one is skipped by
    /// Show, by Touchable and by Frame's Start and Update.
    /// </summary>
    static GameObject NewObject(string name, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    static GameObject NewButton(string name, Action onClick, bool active = true)
    {
        var o = NewObject(name, active);
        o.AddComponent<Button>().onClick = onClick;
        return o;
    }

    /// <summary>
    /// The steering object gets no Button, so a tap on it is refused and only hold and release
    /// reach its car; a repeated name replaces the earlier car.
    /// </summary>
    static GameObject NewSteering(string name, GameObject car, bool active = true)
    {
        steering[name] = car;
        return NewObject(name, active);
    }

    /// <summary>
    /// Returns the Text component, not the object; a disabled text keeps its object active but is
    /// left out of Show.
    /// </summary>
    static Text NewText(string name, string text, bool enabled = true)
    {
        var t = new GameObject(name).AddComponent<Text>();
        t.text = text;
        t.enabled = enabled;
        return t;
    }

    /// <summary>
    /// Only the object's name and AudioSource are needed; playing it prints "[sound]" and the name
    /// unless audio is paused.
    /// </summary>
    static GameObject NewSound(string name)
    {
        var o = new GameObject(name);
        o.AddComponent<AudioSource>();
        return o;
    }

    /// <summary>
    /// The SpriteRenderer carries the hidden flag that Show prints, and
    /// GetComponent&lt;Collider2D&gt; finds the PolygonCollider2D, so a hit checks this collider's
    /// enabled flag.
    /// </summary>
    static GameObject NewCar(string name)
    {
        var o = new GameObject(name);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<PolygonCollider2D>();
        return o;
    }

    /// <summary>
    /// Returns the Transform that a spawn point needs, placed at z 0.
    /// </summary>
    static Transform NewPoint(string name, float x, float y)
    {
        var point = new GameObject(name).transform;
        point.position = new Vector3(x, y, 0);
        return point;
    }
}
