/*
 * Plays the game end to end through text commands: each test starts a fresh engine with Play,
 * continues it with Run, and checks what each command showed along with live objects, PlayerPrefs
 * and fields of InstantiateAll.instance. Play and Run share one engine, so state a test sets
 * between commands, such as AppStore.AnswersPaid or an InstantiateAll field, acts on every command
 * after it. FramesUntil steps single frames where a wait command would overshoot. Taps are screen
 * pixels, and TapAt maps world x from -3 to 3 onto pixels 0 to 600, and world y from -5 to 5 onto
 * 0 to 1000.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of ../shared/JOBS.md, played through the example's scenes and commands as a player would.
public class JobTests
{
    // Six traps side by side across the play area at y = -2: nothing running down gets past.
    static readonly string[] Wall = { "tap 95 300", "tap 177 300", "tap 258 300", "tap 339 300", "tap 420 300", "tap 501 300" };

    // A fresh engine in the menu, then the commands.
    static string Play(params string[] commands)
    {
        Host.Start(Game.Build);
        return Run(commands);
    }

    // What each command showed, one after another; no script may throw on the way.
    static string Run(params string[] commands)
    {
        // With no commands, Run returns the current screen without acting; otherwise each
        // command's output takes its own line, in order.
        string shown = commands.Length == 0 ? Game.Show() : string.Join("\n", commands.Select(Game.Run));
        Assert.DoesNotContain("error", shown);
        return shown;
    }

    // A tap on the screen pixel that shows world point x, y.
    static string TapAt(float x, float y) =>
        string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", (x + 3) * 100, (y + 5) * 100);

    static T[] All<T>() => Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

    static void FramesUntil(Func<bool> condition, float seconds)
    {
        // Gives up after seconds / Host.Step frames and stops early as soon as the condition
        // holds, so the assert below fails only on a timeout.
        for (int i = 0; i < seconds / Host.Step && !condition(); i++)
        {
            Host.Frame();
        }
        Assert.True(condition());
    }

    [Fact]
    public void PlayOpensTheGameWithThreeLivesAndNothingSpawnsBeforeTheFirstTrap()
    {
        string shown = Play("click Play", "wait 30");
        Assert.Contains("scene 1 game", shown);
        Assert.Contains("Score \"0\"", shown);
        // With no trap placed, thirty seconds pass and the spawner stays on, yet every count is
        // still zero.
        Assert.EndsWith("lives 3 | rats 0, traps 0, enemies 0, hearts 0 | spawner on | music off", shown);
    }

    [Fact]
    public void OptionsOpenAndCloseWithTheBackKeyAndBackOnThePlainMenuOrExitQuits()
    {
        Assert.Contains("shown: Options BuyLogo1", Play("click OptionsAndBackFromOptions"));
        Assert.Contains("shown: MainMenu BuyLogo1", Run("back"));
        Assert.False(Host.QuitRequested);
        // Back on the options screen returns to the menu without quitting; a second back on the
        // plain menu quits.
        Assert.EndsWith("quit", Run("back"));
        Assert.EndsWith("quit", Play("click Exit"));
    }

    [Fact]
    public void SongAndMusicFollowTheirTogglesAndSongOffSilencesButtonsAndEffects()
    {
        Assert.Contains("Music toggle off | music off", Play("click Music false"));
        // The default of 1 means this passes only if the toggle really wrote 0, not if the key is
        // missing.
        Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
        Assert.Contains("Music toggle on | music on", Run("click Music true"));
        // A trap at pixel 0, 849 (world -3, 3.49) starts the waves. With Song off, the game runs
        // to the score board (scene 2) without a single sound.
        string shown = Run("click Song false", "click OptionsAndBackFromOptions", "click Play", "tap 0 849", "wait 30");
        Assert.Contains("Song toggle off", shown);
        Assert.Contains("scene 2", shown);
        Assert.DoesNotContain("sound", shown);
        Assert.Contains("sound button", Run("back", "click Song true", "click OptionsAndBackFromOptions"));
    }

    [Fact]
    public void OneMusicObjectSurvivesTheLoadsAndPlaysOutsideTheGame()
    {
        Assert.Contains("music on", Play());
        foreach (var (command, music) in new[] { ("click Play", "music off"), ("click Home", "music on"), ("click ScoreBoard", "music on"), ("back", "music on") })
        {
            // The first line is the output of the command itself; Assert.Single then checks that
            // no scene load left a second music object.
            Assert.EndsWith(music, Run(command).Split('\n')[0]);
            Assert.Single(All<BackgroundSoundAndMusic>());
        }
    }

    [Fact]
    public void OnlyABoughtTrapCanBeChosenAndTheStoreAnswersUnpaid()
    {
        string shown = Play("click ChangePositionOFSelectionImageAndBuyProducts 1");
        Assert.Contains("purchase BlastTrapStock unpaid", shown);
        Assert.Contains("BuyLogo1 BuyLogo2", shown);
        // The failed purchase leaves the marker at -169.8, the free trap's slot, so an unbought
        // trap is never selected.
        Assert.Contains("marker x -169.8", shown);
        Assert.Contains("purchase DragonTrapStock unpaid", Run("click ChangePositionOFSelectionImageAndBuyProducts 2"));
        Assert.Equal(0, PlayerPrefs.GetInt("IndexOfTrapStock"));

        // This stays set for the rest of the test, so every later purchase here answers paid.
        AppStore.AnswersPaid = true;
        shown = Run("click ChangePositionOFSelectionImageAndBuyProducts 2");
        Assert.Contains("purchase DragonTrapStock paid", shown);
        Assert.DoesNotContain("BuyLogo2", shown);
        Assert.Contains("BuyLogo1", shown);
        // The first paid click only buys; a second click on the now-bought trap selects it and
        // moves the marker.
        Assert.Contains("marker x 156.3", Run("click ChangePositionOFSelectionImageAndBuyProducts 2"));
        Assert.Equal(2, PlayerPrefs.GetInt("IndexOfTrapStock"));
        Assert.Contains("marker x -169.8", Run("click ChangePositionOFSelectionImageAndBuyProducts 0"));
        Assert.Equal(0, PlayerPrefs.GetInt("IndexOfTrapStock"));
    }

    [Fact]
    public void TheRatingPromptShowsOnReturnUntilRatedOrDeclined()
    {
        Assert.Contains("RateGame", Play("click ScoreBoard", "back"));
        Assert.DoesNotContain("RateGame", Run("click RemindMeLater"));
        Assert.Contains("RateGame", Run("click Play", "back", "click Home"));
        Assert.Contains("open market://details?id=com.example.RatTrapStock", Run("click RatIt"));
        Assert.DoesNotContain("RateGame", Run("click ScoreBoard", "back"));

        // The fresh engine shows the prompt again, so the earlier RatIt is not remembered across
        // Play.
        Assert.Contains("RateGame", Play("click ScoreBoard", "back"));
        Assert.DoesNotContain("RateGame", Run("click Nothanks", "click ScoreBoard", "back"));
        Assert.Equal(3, PlayerPrefs.GetInt("NoRating"));
    }

    [Fact]
    public void TheScoreBoardShowsTheSavedScoresAndNameAndKeepsANewName()
    {
        Play();
        // The scores are set after the menu loads but before the score board opens, which reads
        // them when it opens.
        PlayerPrefs.SetInt("Curr_Scores", 5);
        PlayerPrefs.SetInt("High_Scores", 9);
        string shown = Run("click ScoreBoard");
        Assert.Contains("Title \"ScoreBoard\" #FFDD4D | CurrentScore \"5\" #FFFFFF | HighScore \"9\" #FFFFFF | UserName field \"Your Name\"", shown);
        Run("click SetUserName Rat King");
        Assert.Contains("scene 0 menu", Run("back"));

        // A current score that reaches the high score shows as both.
        PlayerPrefs.SetInt("Curr_Scores", 12);
        Assert.Contains("CurrentScore \"12\" #FFFFFF | HighScore \"12\" #FFFFFF | UserName field \"Rat King\"", Run("click ScoreBoard"));
    }

    [Fact]
    public void TheBackKeyPausesTheGameAndResumesIt()
    {
        string shown = Play("click Play", "back");
        Assert.Contains("paused", shown);
        Assert.Contains("shown: PauseMenu", shown);
        Assert.Contains("spawner off", shown);
        Assert.Equal(0, Time.timeScale);
        // A tap while paused places no trap.
        Assert.Contains("traps 0", Run("tap 300 500"));
        shown = Run("back");
        Assert.DoesNotContain("paused", shown);
        Assert.Contains("shown: - | lives 3 | rats 0, traps 0, enemies 0, hearts 0 | spawner on", shown);
        Assert.Contains("traps 1", Run("tap 300 500"));
    }

    [Fact]
    public void HomeShowsAVideoAdAndOpensTheMenuWithTimeRunning()
    {
        // Home from the pause menu, where timeScale is 0, must bring timeScale back to 1.
        string shown = Play("click Play", "back") + Run("click Home");
        Assert.Contains("scene 0 menu", shown);
        Assert.Contains("ad video", shown);
        Assert.Equal(1, Time.timeScale);
        shown = Play("click ScoreBoard") + Run("click Home");
        Assert.Contains("scene 0 menu", shown);
        Assert.Contains("ad video", shown);
    }

    [Fact]
    public void ATapPlacesATrapInsideThePlayAreaAndTheFirstTrapStartsTheWaves()
    {
        // Pixel y 900 is world y 4 and pixel y 20 is world y -4.8, both outside the play area, so
        // neither places a trap; without a trap, five seconds spawn no rat.
        Assert.Contains("traps 0", Play("click Play", "tap 300 900"));
        Assert.Contains("traps 0", Run("tap 300 20"));
        Assert.Contains("rats 0, traps 0", Run("wait 5"));
        // World point (2.99, 4.99) is still outside; 599, 849 gives (2.99, 3.49), which is inside.
        Run("tap 599 999");
        Assert.Contains("rats 0, traps 0", Run("wait 1"));
        Run("tap 599 849");
        Vector3 trap = GameObject.FindGameObjectWithTag("TrapStock1").transform.position;
        // The trap does not sit at the tapped point (2.99, 3.49); these exact floats pin where it
        // is actually placed.
        Assert.Equal((2.01f, 2.89658f), (trap.x, trap.y));
        Assert.Contains("rats 1, traps 1", Run("wait 3"));
    }

    [Fact]
    public void BlastAndDragonTrapsPlayTheirSoundsWhileSongIsOnAndTheFreeTrapNone()
    {
        Play();
        AppStore.AnswersPaid = true;
        // As with the dragon trap below, the first click buys the blast trap and the second
        // selects it.
        Run("click ChangePositionOFSelectionImageAndBuyProducts 1", "click ChangePositionOFSelectionImageAndBuyProducts 1", "click Play");
        Assert.Contains("sound blast", Run("tap 300 500"));
        Run("click Home", "click ChangePositionOFSelectionImageAndBuyProducts 2", "click ChangePositionOFSelectionImageAndBuyProducts 2", "click Play");
        Assert.Contains("sound dragon", Run("tap 300 500"));
        Run("click Home", "click Song false", "click Play");
        Assert.DoesNotContain("sound", Run("tap 300 500"));
        Run("click Home", "click Song true", "click ChangePositionOFSelectionImageAndBuyProducts 0", "click Play");
        // Trap 0, the free one, has no placement sound even with Song on.
        Assert.DoesNotContain("sound", Run("tap 300 500"));
    }

    [Fact]
    public void RandomRunsGiveWayToFormationsThenABonusRoundEndsWithAGiantRat()
    {
        Play(new[] { "click Play" }.Concat(Wall).ToArray());
        InstantiateAll all = InstantiateAll.instance;
        // The wall catches every rat, so the waves move on, and the phase flags can be read after
        // fixed times.
        Run("wait 20");
        Assert.True(all.Random_Stop && !all.Pattern_Stop);
        Assert.NotEmpty(All<RandomRunScript>());
        FramesUntil(() => all.Pattern_Stop, 40);
        Assert.True(all.Count_Rat >= 20 && !all.Random_Stop && !all.Bonus_Stop);
        FramesUntil(() => All<Pattern_1>().Length > 0, 2);

        // A count of 100 forces the bonus round without catching that many rats.
        all.Count_Rat = 100;
        FramesUntil(() => GameObject.Find("BonusText") != null, 10);
        // At 3.9 seconds the bonus pause is still running; 0.2 seconds later it has ended and
        // Count_Rat has been reset to 0.
        Assert.Contains("enemies 0", Run("wait 3.9"));
        Assert.Null(GameObject.Find("OtherEnemy"));
        Assert.False(all.Bonus_Stop);
        Run("wait 0.2");
        Assert.True(all.Bonus_Stop && !all.Random_Stop && !all.Pattern_Stop);
        Assert.Equal(0, all.Count_Rat);
        // Rats caught in the bonus stay counted: the pause ends only once.
        all.Count_Rat = 50;
        Run("wait 4");
        Assert.True(all.Count_Rat >= 50);

        FramesUntil(() => All<GiantRat>().Length == 1, 30);
        Assert.Contains("enemies 0", Run("wait 6"));
        FramesUntil(() => all.Random_Stop, 2);
        Assert.True(!all.Bonus_Stop && !all.Pattern_Stop);
        Assert.Null(GameObject.Find("BonusText"));
        Assert.NotNull(GameObject.Find("OtherEnemy"));
    }

    [Fact]
    public void AnEnemyComesEveryFiveSecondsAfterTheFirstTrapAndATurtleAboutEveryEighty()
    {
        Assert.Contains("enemies 0", Play("click Play", "wait 10"));
        // Only the last line, the output of the wait, is checked: 4.7 seconds after the wall's
        // first trap there is no enemy yet; by 4.9 seconds there is one.
        Assert.Contains("enemies 0", Run(Wall.Concat(new[] { "wait 4.7" }).ToArray()).Split('\n').Last());
        Assert.Contains("enemies 1", Run("wait 0.2"));
        // About 79 seconds after the first trap there is still no turtle; by about 80 there is
        // one.
        Run("wait 74");
        Assert.Empty(All<TurtlerunScript>());
        Run("wait 1");
        Assert.Single(All<TurtlerunScript>());
    }

    [Fact]
    public void ARatThatRunsIntoTrapsIsCaughtAndScoresOnce()
    {
        Play("click Play", "tap 0 849", "wait 3");
        GameObject rat = All<RandomRunScript>().Single().gameObject;
        float x = rat.transform.position.x;
        // Two traps the rat meets at the same time.
        Run(TapAt(x - 0.41f, 0), TapAt(x + 0.41f, 0));
        FramesUntil(() => rat == null, 3);
        Assert.Contains("Score \"1\"", Run("wait 0"));
        Assert.Equal(1, PlayerPrefs.GetInt("Curr_Scores"));
        Assert.Equal(1, PlayerPrefs.GetInt("High_Scores"));
    }

    [Fact]
    public void EachRatAtTheCheeseCostsALifeOutsideABonusRoundAndTheLastEndsTheGame()
    {
        Play("click Play", "tap 0 849");
        LifeManagerPause lives = GameObject.Find("Life_System").GetComponent<LifeManagerPause>();
        FramesUntil(() => lives.lifeCounter == 2, 20);
        Assert.Contains("lives 2", Run("wait 0"));
        // While Bonus_Stop is true, rats reaching the cheese cost no life and play no eat sound.
        InstantiateAll.instance.Bonus_Stop = true;
        string shown = Run("wait 20");
        Assert.Contains("lives 2", shown);
        Assert.DoesNotContain("sound eat", shown);

        InstantiateAll.instance.Bonus_Stop = false;
        FramesUntil(() => lives.lifeCounter == 0, 20);
        // The last life ends the game only after a delay: the game scene is still showing at 0.4
        // seconds and the score board by 0.44.
        Assert.Contains("scene 1 game", Run("wait 0.4"));
        Assert.Contains("scene 2 score board", Run("wait 0.04"));
        Assert.Contains("Title \"GameOver\" #FF0000", Run());
    }

    [Fact]
    public void AHeartFallsAtAHundredSecondsAndATrapOnItGivesALife()
    {
        Play("click Play", "wait 100.5");
        GameObject heart = GameObject.FindGameObjectWithTag("Heart");
        // A trap placed on the heart's column at y 2.5 picks the heart up and is used up by it, so
        // both counts go back to 0.
        string shown = Run(TapAt(heart.transform.position.x, 2.5f), "wait 1.5");
        Assert.Contains("sound pickup", shown);
        Assert.Contains("lives 4 | rats 0, traps 0, enemies 0, hearts 0", shown);
    }

    [Fact]
    public void NoHeartFallsAtSixLivesOrInABonusRoundAndLivesStopAtSix()
    {
        Play("click Play");
        LifeManagerPause lives = GameObject.Find("Life_System").GetComponent<LifeManagerPause>();
        for (int i = 0; i < 4; i++)
        {
            // Four gifts from 3 lives would make 7; the count stops at 6.
            lives.GiveLife();
        }
        Assert.Contains("lives 6 | rats 0, traps 0, enemies 0, hearts 0", Run("wait 101"));
        Assert.Equal(6, lives.lifeCounter);

        Play("click Play");
        InstantiateAll.instance.Bonus_Stop = true;
        Assert.Contains("lives 3 | rats 0, traps 0, enemies 0, hearts 0", Run("wait 101"));
    }

    [Fact]
    public void TwentyFiveTrapsBeatTheGiantRatForAHundredPoints()
    {
        Play("click Play");
        // The giant rat as InstantiateAll sends it at the end of a bonus round.
        GameObject giant = Object.Instantiate(InstantiateAll.instance.enemyPrefab[6], new Vector3(0, -1, 0), Quaternion.Euler(0, 0, 180));
        giant.AddComponent<GiantRat>();
        for (int hit = 0; hit < 24; hit++)
        {
            // The position is read again for every tap because the giant rat moves. Twenty-four
            // hits leave it alive and the score at 0; the twenty-fifth kills it and scores 100.
            Run(TapAt(giant.transform.position.x, giant.transform.position.y));
        }
        Assert.Contains("Score \"0\"", Run("wait 0.3"));
        Assert.True(giant != null);
        Run(TapAt(giant.transform.position.x, giant.transform.position.y), "wait 0.3");
        Assert.True(giant == null);
        Assert.Contains("Score \"100\"", Run("wait 0"));
    }

    [Fact]
    public void ARunningRatStepsThroughItsFramesEveryEightHundredthsOfASecondOfGameTime()
    {
        Play("click Play", "tap 0 849", "wait 3");
        SpriteRenderer sprite = All<RandomRunScript>().Single().gameObject.GetComponent<SpriteRenderer>();
        int steps = 0;
        for (int frame = 0; frame < 40; frame++)
        {
            Sprite before = sprite.sprite;
            Host.Frame();
            // A change of sprite counts as one animation step.
            steps += sprite.sprite == before ? 0 : 1;
        }
        // Ten steps in forty frames is one step every four frames.
        Assert.Equal(10, steps);
        // Back pauses the game, and a second of paused waiting leaves the sprite frame where it
        // was.
        Run("back", "wait 1");
        Sprite paused = sprite.sprite;
        Run("wait 1");
        Assert.Same(paused, sprite.sprite);
    }
}
