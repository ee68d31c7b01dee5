// The start: does the engine's part for the game's scripts, on the engine stand-in in stubs/. It
// builds the three scenes (0 menu, 1 game, 2 score board) and the prefabs from the real classes,
// then reads commands, one a line, and prints what a player would see and hear after each:
//   click NAME [ARG]   a UI button, toggle or input field: public method NAME of the scene's scripts
//   tap X Y            a touch at screen pixel X, Y (600 x 1000, origin bottom left)
//   back               the back key (Escape)
//   wait S             S seconds of frames
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Rat(tag, index) turns each entry into an enemy prefab, and indexes 6 and 7 are the giant
    /// rats. BrownRats is listed twice, at 0 and 8, so Show counts tags with Distinct so that brown
    /// rats are not counted twice.
    /// </summary>
    static readonly string[] RatTags = { "BrownRats", "LightBrown", "LightBlack", "WhiteRat", "RedRat", "BlackRat", "GiantRat", "GiantRatTwo", "BrownRats" };
    /// <summary>
    /// Show lists a panel as shown when GameObject.Find returns an object of that name. Build
    /// creates these objects, and some of them start inactive.
    /// </summary>
    static readonly string[] Panels = { "MainMenu", "Options", "BuyLogo1", "BuyLogo2", "RateGame", "PauseMenu", "BonusText" };

    public static void Main()
    {
        Host.Start(Build);
        Console.WriteLine(Show());
        string line;
        // Reading ends at the end of input, or once a script calls Application.Quit, which sets
        // Host.QuitRequested.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>
    /// Runs one command and returns the new state from Show. A refused or unknown command returns a
    /// message instead, and then no frame runs and no time passes.
    /// </summary>
    public static string Run(string command)
    {
        // The split gives at most three pieces, so a click argument may hold spaces: "click
        // SetName Big Cheese" gives the name SetName and the argument "Big Cheese". "tap 1 2 3"
        // leaves "2 3" as Y, which fails to parse and falls through to the unknown command.
        string[] words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        if (words[0] == "click" && words.Length > 1)
        {
            // Click returns null when it invoked a method, even one that threw. It returns a
            // message when no script has the method or the argument does not fit.
            string refused = Click(words[1], words.Length > 2 ? words[2] : null);
            if (refused != null)
            {
                return refused;
            }
            // Together with the frame below, a click advances two frames: 0.04 s of game time when
            // unpaused, and none while timeScale is 0.
            Host.Frame();
        }
        else if (words[0] == "tap" && words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y))
        {
            Host.Tap(x, y);
        }
        else if (words[0] == "back" && words.Length == 1)
        {
            Host.Key(KeyCode.Escape);
        }
        else if (words[0] == "wait" && words.Length == 2 && Number(words[1], out float seconds))
        {
            // Host.Wait runs round(S / 0.02) frames, so "wait 1" is 50 frames plus the one below.
            // A quit during the wait stops it early.
            Host.Wait(seconds);
        }
        else
        {
            return "unknown command: " + command + " (click NAME [ARG], tap X Y, back, wait S)";
        }
        // One more frame, so that a scene just loaded has started.
        Host.Frame();
        return Show();
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any system locale, and
    /// NumberStyles.Float also admits a sign and an exponent.
    /// </summary>
    static bool Number(string text, out float value) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Calls the public method NAME on a script in the current scene, as a UI event would. If the
    /// method has one parameter, ARG is converted to its type.
    /// </summary>
    static string Click(string name, string arg)
    {
        foreach (MonoBehaviour script in Object.FindObjectsOfType(typeof(MonoBehaviour)))
        {
            // DeclaredOnly leaves out inherited members, so only methods written on the script's
            // own class count as buttons. The first script found that declares the method is used,
            // and the loop ends there.
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (method == null)
            {
                continue;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            // Methods without parameters ignore any ARG. A one-parameter method gets ARG as an
            // int, as a bool ("true" or "false", case ignored), or as the text as it stands for
            // other parameter types.
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                // A missing ARG is refused for every type: this check covers text parameters, and
                // both TryParse calls below return false on null.
                bool ok = arg != null;
                if (type == typeof(int))
                {
                    ok = int.TryParse(arg, out int number);
                    args[0] = number;
                }
                else if (type == typeof(bool))
                {
                    ok = bool.TryParse(arg, out bool flag);
                    args[0] = flag;
                }
                else
                {
                    args[0] = arg;
                }
                if (!ok)
                {
                    // The refusal comes before anything runs; for example, "click NAME x" on an
                    // int parameter gives "button NAME takes Int32".
                    return "button " + name + " takes " + type.Name;
                }
            }
            // An exception thrown inside the method is recorded with the button name and printed
            // by the next Show. The click still counts, so the frames run.
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Host.Errors.Add(name + ": " + e.InnerException.Message);
            }
            return null;
        }
        return "no button " + name + " in this scene";
    }

    // What a player sees and hears now, and what happened since the last command.
    public static string Show()
    {
        int scene = SceneManager.GetActiveScene().buildIndex;
        // The build index (0, 1 or 2) picks the scene's name from the array. Host.Seconds adds up
        // scaled frame times, so it stands still while paused.
        List<string> seen = new List<string> { "scene " + scene + " " + new[] { "menu", "game", "score board" }[scene], Host.Seconds.ToString("0.00", CultureInfo.InvariantCulture) + " s" };
        if (Time.timeScale == 0)
        {
            seen.Add("paused");
        }
        foreach (Text text in Object.FindObjectsOfType(typeof(Text)))
        {
            // Colour channels run from 0 to 1 and are scaled to bytes with truncation; for
            // example, 0.5 gives 127, printed as 7F. Alpha is not printed.
            Color32 c = new Color32((byte)(text.color.r * 255), (byte)(text.color.g * 255), (byte)(text.color.b * 255), 255);
            seen.Add($"{text.gameObject.name} \"{text.text}\" #{c.r:X2}{c.g:X2}{c.b:X2}");
        }
        foreach (InputField field in Object.FindObjectsOfType(typeof(InputField)))
        {
            seen.Add($"{field.gameObject.name} field \"{field.text}\"");
        }
        string open = string.Join(" ", Panels.Where(p => GameObject.Find(p) != null));
        seen.Add("shown: " + (open == "" ? "-" : open));
        // Build gives a selection image and toggles only to the scene 0 MainMenuScene.
        if (MainMenuScene.Instance != null && MainMenuScene.Instance.selection_Image != null)
        {
            seen.Add("marker x " + MainMenuScene.Instance.selection_Image.rectTransform.localPosition.x.ToString(CultureInfo.InvariantCulture));
            seen.Add("Song toggle " + (MainMenuScene.Instance.song_Toggle.isOn ? "on" : "off") + ", Music toggle " + (MainMenuScene.Instance.music_Toggle.isOn ? "on" : "off"));
        }
        if (scene == 1)
        {
            // Build makes six objects tagged Life, of which only the first three start active.
            seen.Add("lives " + GameObject.FindGameObjectsWithTag("Life").Length);
            // "enemies" counts the GameOver tag, which Build gives the other-enemy prefabs;
            // "traps" counts TrapStock1, the tag of the trap prefabs.
            seen.Add("rats " + RatTags.Distinct().Sum(t => GameObject.FindGameObjectsWithTag(t).Length) + ", traps " + GameObject.FindGameObjectsWithTag("TrapStock1").Length
                + ", enemies " + GameObject.FindGameObjectsWithTag("GameOver").Length + ", hearts " + GameObject.FindGameObjectsWithTag("Heart").Length);
            // Tells whether the object named Instantiator, which holds the spawning scripts, can
            // be found.
            seen.Add(GameObject.Find("Instantiator") == null ? "spawner off" : "spawner on");
            // Prints names and world positions to one decimal, rats in tag order first and then
            // hearts; a rat at x 1.24, y -0.5 shows as "Rat 1.2,-0.5".
            string where = string.Join(" ", RatTags.Distinct().Append("Heart").SelectMany(GameObject.FindGameObjectsWithTag).Select(go =>
                string.Format(CultureInfo.InvariantCulture, "{0} {1:0.0},{2:0.0}", go.name, go.transform.position.x, go.transform.position.y)));
            if (where != "")
            {
                seen.Add("where " + where);
            }
        }
        seen.Add("music " + (BackgroundSoundAndMusic.instance != null && BackgroundSoundAndMusic.instance.music_Background.isPlaying ? "on" : "off"));
        // Events and errors are emptied once printed, so each output reports only what happened
        // since the previous Show. They appear on a second, indented line, with errors prefixed by
        // "error".
        string said = string.Join(", ", Host.Events.Concat(Host.Errors.Select(e => "error " + e)));
        Host.Events.Clear();
        Host.Errors.Clear();
        return string.Join(" | ", seen) + (said == "" ? "" : "\n  " + said);
    }

    // What the engine's scene files would hold: the objects, the scripts and their Inspector values.
    public static void Build(int scene)
    {
        // Host.Load calls this with the scene index and sends the Awake messages only after it
        // returns, so scripts see every field wired here.
        if (scene == 0)
        {
            GameObject music = Obj("BackgroundMusic", true, "BackgroundMusic");
            BackgroundSoundAndMusic player = music.AddComponent<BackgroundSoundAndMusic>();
            player.music_Background = Sound(music, "music");
            player.music_Background.loop = true;
            player.button_Sound = Sound(music, "button");
            MainMenuScene menu = Obj("Menu").AddComponent<MainMenuScene>();
            menu.selection_Image = Obj("Selection").AddComponent<Image>();
            // Options starts inactive and carries both toggles; RateGame below also starts hidden.
            menu.options = Obj("Options", false);
            menu.song_Toggle = menu.options.AddComponent<Toggle>();
            menu.music_Toggle = menu.options.AddComponent<Toggle>();
            menu.mainMenu = Obj("MainMenu");
            menu.buylogo1 = Obj("BuyLogo1");
            menu.buylogo2 = Obj("BuyLogo2");
            menu.Rate_Game = Obj("RateGame", false);
            Obj("Purchaser").AddComponent<PurchaserScript>();
        }
        else if (scene == 1)
        {
            // The cheese comes first, so a tap on it finds the cheese, not the background.
            GameObject cheese = Obj("Cheese");
            // Taps reach this box through Camera.ScreenToWorldPoint: "tap 300 50" becomes world
            // (0, -4.5), the cheese's centre. The 6 x 1 box spans x -3..3 and y -5..-4, which is
            // the bottom tenth of the screen.
            cheese.transform.position = new Vector3(0, -4.5f, 0);
            Box(cheese, 6, 1, false);
            // The background trigger covers the whole visible world, x -3..3 and y -5..5.
            Box(Obj("Background", true, "Background"), 6, 10, true);

            LifeManagerPause lives = Obj("Life_System").AddComponent<LifeManagerPause>();
            // Six Life objects are made, the first three active, in the order the life manager
            // receives them.
            lives.life = Enumerable.Range(0, 6).Select(i => Obj("Life", i < 3, "Life")).ToArray();
            TakeLifeAndSoundPlay eat = cheese.AddComponent<TakeLifeAndSoundPlay>();
            eat.sc = lives;
            eat.ratEat_Cheese_Sound = Sound(cheese, "eat");
            cheese.AddComponent<Destroyer>();

            MainMenuScene ui = Obj("GameUI").AddComponent<MainMenuScene>();
            ui.PauseMenu = Obj("PauseMenu", false);
            ui.instantiator_Object = Obj("Instantiator");
            InstantiateAll all = ui.instantiator_Object.AddComponent<InstantiateAll>();
            SpawnTrapStock traps = ui.instantiator_Object.AddComponent<SpawnTrapStock>();
            InstantiateLife hearts = ui.instantiator_Object.AddComponent<InstantiateLife>();

            OtherEnemySpawner others = Obj("OtherEnemy").AddComponent<OtherEnemySpawner>();
            // Seven prefabs for the other enemies, the seventh named Turtle, all tagged GameOver
            // and each given a solid 0.5 box.
            others.OtherEnemy = Enumerable.Range(0, 7).Select(i => Box(Host.Prefab(i == 6 ? "Turtle" : "Enemy", "GameOver"), 0.5f, 0.5f, false).gameObject).ToArray();

            // Select passes each tag together with its index, and Rat uses the index to make 6 and
            // 7 giant rats.
            all.enemyPrefab = RatTags.Select(Rat).ToArray();
            all.OtherEnemy = others.gameObject;
            all.score_Board = Label("Score", "0");
            all.bonus_Text = Label("BonusText", "Bonus");
            all.Bonus_Text = all.bonus_Text.gameObject;
            // The bonus label starts hidden; the label and its Animation are handed to
            // InstantiateAll.
            all.Bonus_Text.SetActive(false);
            all.Bonus_Text_Animation = all.Bonus_Text.AddComponent<Animation>();
            all.RedRat_Animation = Obj("RedRatAnimation").AddComponent<Animation>();

            // Three trap prefabs, Trap0 to Trap2, tagged TrapStock1, each with a solid 0.8 box and
            // a Destroyer.
            traps.TrapStock = Enumerable.Range(0, 3).Select(i => Box(Host.Prefab("Trap" + i, "TrapStock1"), 0.8f, 0.8f, false).gameObject).ToArray();
            traps.TrapStock.ToList().ForEach(t => t.AddComponent<Destroyer>());
            traps.audioManager = Obj("AudioManager").AddComponent<AudioManagerScript>();
            traps.audioManager.BlastSound = Sound(traps.audioManager.gameObject, "blast");
            traps.audioManager.DragonSound = Sound(traps.audioManager.gameObject, "dragon");

            // The heart prefab gets a 0.5 trigger box and a GiveLife script, and reaches the life
            // manager through InstantiateLife.
            GameObject heart = Host.Prefab("Heart", "Heart");
            GiveLife give = heart.AddComponent<GiveLife>();
            give.sr = heart.AddComponent<SpriteRenderer>();
            give.audio_PowerUp = Sound(heart, "pickup");
            Box(heart, 0.5f, 0.5f, true);
            heart.AddComponent<OtherEnemyRunScript>();
            hearts.life = heart;
            hearts.lifeManager = lives;

            Obj("Ads").AddComponent<AdManagerScript>();
        }
        else
        {
            Obj("ScoreBoardUI").AddComponent<MainMenuScene>();
            ShowScoresInScorBoard board = Obj("Board").AddComponent<ShowScoresInScorBoard>();
            board.title_SB_GO = Label("Title", "ScoreBoard");
            board.current_Scores_Text = Label("CurrentScore", "0");
            board.high_Scores_Text = Label("HighScore", "0");
            board.userNameField = Obj("UserName").AddComponent<InputField>();
            Obj("Ads").AddComponent<AdManagerScript>();
        }
    }

    // Rats 0-5 and 8 can be trapped (a solid collider) and score (a trigger); giant rats 6 and 7
    // have a trigger only, so a trap does not remove them.
    static GameObject Rat(string tag, int index)
    {
        GameObject rat = Host.Prefab(index == 6 || index == 7 ? "GiantRat" : "Rat", tag);
        if (index == 6 || index == 7)
        {
            Box(rat, 1.2f, 1.2f, true);
            return rat;
        }
        // The rat's two boxes never set each other off, because Host.Physics skips pairs on the
        // same object.
        Box(rat, 0.5f, 0.5f, false);
        Box(rat, 0.5f, 0.5f, true);
        ScoreCount score = rat.AddComponent<ScoreCount>();
        score.ScoreImage = rat.AddComponent<SpriteRenderer>();
        score.score_Sprites = new[] { new Sprite { name = "frame 0" }, new Sprite { name = "frame 1" } };
        return rat;
    }

    /// <summary>
    /// Objects are active and Untagged unless told otherwise.
    /// </summary>
    static GameObject Obj(string name, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A box centred on the object's position, sized in world units. A pair that includes a trigger
    /// box gets trigger messages; otherwise the pair gets collision messages.
    /// </summary>
    static Collider2D Box(GameObject go, float width, float height, bool trigger)
    {
        Collider2D box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static AudioSource Sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        return source;
    }

    static Text Label(string name, string text)
    {
        Text label = Obj(name).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
