/*
 * Drives enemy waves and scoring: each frame it shows and saves Score and, once Stop_ForTutorial
 * is set, runs whichever of three phases is switched on. The random phase drops 20 single rats at
 * rising speed, then hands over to the pattern phase, which steps functionIndex through thirteen
 * timed formations and, once step 14 has been reached at least once, returns to random after step
 * 13. When Count_Rat passes maxCount_Target, step 14 clears the screen, shows bonus text and after
 * a 4 s pause starts a bonus round ending in a giant rat and a return to random. prefabClone holds
 * the latest spawn and is the end-of-wave test for phase changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InstantiateAll : MonoBehaviour
{
    //----------VALORI SETATE IN INSPECTOR -- PENTRU BUNA FUCNTIONARE SI SINCRONIZARE -------------

    public static InstantiateAll instance;

    /// <summary>
    /// Indices 0 to 5 serve ordinary rats, 6 and 7 the giant rat and 8 Pattern8, so the array needs
    /// at least nine entries.
    /// </summary>
    public GameObject[] enemyPrefab;
    /// <summary>
    /// Its active state marks the first tick of step 14: bonus settings are rolled only while it is
    /// active, and it is enabled again when a bonus round ends.
    /// </summary>
    public GameObject OtherEnemy;
    /// <summary>
    /// Rises 0.05 per random tick up to 5.0, is forced to 5.0 in the random bonus and afterwards
    /// rebuilt from previous_Speed_Random.
    /// </summary>
    public float speed_RandomRats = 2.0f; //<--Aici -> start -> 2.0f 
    /// <summary>
    /// Rises 0.01 per pattern tick to 5.0, so 200 ticks from 3.0; the mixed bonus sets 6.0 and then
    /// resets it to 3.0.
    /// </summary>
    public float speed_PatternRats = 3.0f; //3.0f -> start

    /// <summary>
    /// Compared with maxCount_Target on each pattern tick to start the bonus lead-in; GetPause sets
    /// it back to 0.
    /// </summary>
    public int Count_Rat = 0;

    //Cu valoarea asta se 'selecteaza' random/pattern si in functie de ea se face instantiere
    public int functionIndex = 1;


    /// <summary>
    /// True means Update runs that phase. Each phase change in this class sets all three together
    /// so that one is on at a time.
    /// </summary>
    public bool Random_Stop = true;
    public bool Pattern_Stop = false;
    public bool Bonus_Stop = false;

    public Animation RedRat_Animation;

    public Text score_Board;
    
    /// <summary>
    /// Added to from outside, such as 100 for a defeated GiantRat; Update copies it to score_Board
    /// and PlayerPrefs every frame.
    /// </summary>
    [HideInInspector]
    public int Score;

    /// <summary>
    /// Shown and animated at step 14, hidden again when the bonus round ends.
    /// </summary>
    public GameObject Bonus_Text;
    public Text bonus_Text;
    public Animation Bonus_Text_Animation;

    /// <summary>
    /// Until this is true nothing spawns, though Update still refreshes and saves the score.
    /// </summary>
    public bool Stop_ForTutorial = false;

    //----------VALORI SETATE IN INSPECTOR -- PENTRU BUNA FUCNTIONARE SI SINCRONIZARE -------------

    private float timer_Random = 0.0f;
    private float timer_Pattern = 0.0f;
    /// <summary>
    /// Threshold for Count_Rat, raised by 101 on each entry to step 14: 99, 200, 301 and so on.
    /// Reaching 200 also lets step 13 go back to the random phase.
    /// </summary>
    private int maxCount_Target = 99;

    /// <summary>
    /// Seconds between random ticks; drops 0.2 per tick while above 1.0, so 3.0, 2.8, 2.6 and about
    /// 1.0 after ten ticks.
    /// </summary>
    private float spawnWaitRandom = 3.0f;//start -> 3,0f
    /// <summary>
    /// Seconds between pattern ticks; not changed in this class.
    /// </summary>
    private float spawnWaitPattern = 1.0f; //1,0f -> start

    /// <summary>
    /// Shared by the random phase (limit 20 rats) and both bonus rounds (60 rats or 20 waves); each
    /// phase end resets it to 0.
    /// </summary>
    private int countRandomRats = 0;
    /// <summary>
    /// Ticks spent in the current formation step; 0 marks a new step.
    /// </summary>
    private int countPattern = 0;

    /// <summary>
    /// Exclusive upper bounds for int Random.Range prefab picks: random starts at 0 to 3 and adds 4
    /// from the 12th spawn; both become 6, so 0 to 5, on step 14.
    /// </summary>
    private int MaxIndexRandomS_ForRandomRange = 4;
    private int MaxIndexPatternS_ForRandomRange = 5;

    /// <summary>
    /// Lets InstantiateGiantRat spawn once per bonus round even though it is called every frame
    /// after the 2 s mark.
    /// </summary>
    private bool canSpawnGiantRat = true;
    private int prefabIndex;
    private GameObject prefabClone;

    /// <summary>
    /// Read once in Start and not updated, so once Score passes it the key is rewritten every
    /// frame.
    /// </summary>
    private int high_Scores;

    private int bonus_Pattern;
    private int bonus_Type;

    /// <summary>
    /// Random speed saved at the switch to patterns, used to set the speed after a bonus round.
    /// </summary>
    private float previous_Speed_Random;
    private Color32 bonusTextColor;

    private void Awake()
    {
        // The last Awake wins; GiantRat, InstantiateLife and LifeManagerPause reach the spawner
        // through this reference.
        instance = this;
    }

    private void Start()
    {
        high_Scores = PlayerPrefs.GetInt("High_Scores", 0);
    }

    private void Update()
    {
        score_Board.text = Score.ToString();
        SaveScores();
        if (Stop_ForTutorial)
        {
            if (Random_Stop)
            {
                RandomEnemySpawner();
            }

            if (Pattern_Stop)
            {
                PatternEnemySpawner();
            }

            if (Bonus_Stop)
            {
                BonusRound();
            }
        }
        
    }

    //Se salveaza 'in memorie' scorul realizat de player.
    //Poate fi preluat ori cand este nevoie.
    private void SaveScores()
    {
        // Written every frame so the key holds the latest score whenever scene 2 loads.
        PlayerPrefs.SetInt("Curr_Scores", Score);
        if (Score > high_Scores)
        {
            PlayerPrefs.SetInt("High_Scores", Score);
        }
    }

    //Meniu 'GameOver'
    public void GameOver()
    {
        // Set before the delayed load so the value is in place when scene 2 starts.
        ShowScoresInScorBoard.isScoreBoardOrGameOver = 2;
        StartCoroutine(GameOverLoadScene());
    }

    private IEnumerator GameOverLoadScene()
    {
        while (true)
        {
            // Waits 0.45 s before loading build index 2.
            yield return new WaitForSeconds(0.45f);
            SceneManager.LoadScene(2);
        }
    }
   
    //Aici 'gestionez', cand sa apara un roi 'Random' sau 'Pattern'
    private void RandomEnemySpawner()
    {
        timer_Random += Time.deltaTime;
        // A tick fires once more than spawnWaitRandom seconds have built up, 3.0 s at the start.
        if (timer_Random > spawnWaitRandom)
        {
            RandomEnemyAttack();
            timer_Random = 0.0f;
        }
    }

    private void RandomEnemyAttack()
    {
        float randomPos;
        // The float overload includes both ends, so x lies in [-1.95, 1.95]; the int overload
        // below excludes its upper bound.
        randomPos = Random.Range(-1.95f, 1.95f);
        prefabIndex = Random.Range(0, MaxIndexRandomS_ForRandomRange);
        // After 20 spawns ticks continue without spawning, still shortening the wait and raising
        // speed, until the last clone tests null.
        if (countRandomRats < 20)
        {
            prefabClone = InstantiatorPatterns(new Vector3(randomPos, 4.7f, 0), prefabIndex);
            prefabClone.AddComponent<RandomRunScript>();
            countRandomRats++;
        }

        if(spawnWaitRandom > 1.0f)
        {
            spawnWaitRandom -= 0.2f; // 2.5f, 2.3f, 2.1f, 1.9f, 1.7f, 1.5f, 1.0f
        }
        if(speed_RandomRats < 5.0f)
        {
            // From 2.0 it takes 60 ticks to reach 5.0.
            speed_RandomRats += 0.05f;
        }
        
        // From the 12th spawn prefab 4 joins the pool.
        if(countRandomRats > 11)
        {
            MaxIndexRandomS_ForRandomRange = 5;
        }
        // Needs both the full count and the last clone testing null, so patterns begin only after
        // the final random rat is gone.
        if (countRandomRats >= 20 && prefabClone.gameObject == null)
        { 
            previous_Speed_Random = speed_RandomRats;
            Pattern_Stop = true; //1
            Random_Stop = false; //2
            Bonus_Stop = false;  //3
            countRandomRats = 0;
        }

    }

    private void PatternEnemySpawner()
    {
        timer_Pattern += Time.deltaTime;
        if (timer_Pattern > spawnWaitPattern)
        {
            PatternEnemyAttack();
            timer_Pattern = 0.0f;
        }
    }

    //Viteza creste de-a lungul jocului.
    private void PatternEnemyAttack()
    {
        // Step 14 replaces whatever step was running; e.g. Count_Rat 100 beats 99 and the target
        // becomes 200.
        if(Count_Rat > maxCount_Target)
        {
            functionIndex = 14;
            maxCount_Target += 101;
            // Count_Rat already exceeds a target of at least 99 here, so both bounds become 6.
            MaxIndexPatternS_ForRandomRange = (Count_Rat > 99) ? 6 : 5;
            MaxIndexRandomS_ForRandomRange = MaxIndexPatternS_ForRandomRange;
        }

        if(speed_PatternRats < 5.0f)
        {
            speed_PatternRats += 0.01f; //3.03, 3.06 .... 5.0
        }

        // One prefab is picked per step, shared by every rat of that step.
        if(countPattern == 0)
        {
            prefabIndex = Random.Range(0, MaxIndexPatternS_ForRandomRange);
        }
        // Each step spawns while countPattern is under its first limit and moves on when it
        // reaches the second, leaving empty ticks as gaps. E.g. step 1 spawns on ticks 0 to 3,
        // idles on tick 4 and hands over to step 2.
        switch (functionIndex)
        {
            case 1: //2,45 x -- 3 -

                if (countPattern < 4)
                {
                    Pattern1();
                }

                countPattern++;

                if (countPattern == 5)
                {
                    functionIndex = 2;
                    countPattern = 0;
                }

                break;

            case 2:  //-2,45 x -- 3 -

                if (countPattern < 4)
                {
                    Pattern2();
                }

                countPattern++;

                if (countPattern == 5)
                {
                    functionIndex = 3;
                    countPattern = 0;
                }


                break;

            // Four spawns, then three idle ticks before step 4.
            case 3:  //0 x -- 5 -

                if (countPattern < 4)
                {
                    Pattern5();
                }

                countPattern++;

                if (countPattern == 7)
                {
                    functionIndex = 4;
                    countPattern = 0;
                }

                break;

            case 4:  //0 x -- 5 -

                if (countPattern < 4)
                {
                    Pattern6();
                }

                countPattern++;

                if (countPattern == 7)
                {
                    functionIndex = 5;
                    countPattern = 0;
                }

                break;

            case 5:  //3 , -3 x -- 2 -

                if (countPattern < 4)
                {
                    Pattern3();
                }

                countPattern++;

                if (countPattern == 5)
                {
                    functionIndex = 6;
                    countPattern = 0;
                }

                break;

            case 6:  //3 , -3 x -- 2 -

                if (countPattern < 4)
                {
                    Pattern4();
                }

                countPattern++;

                if (countPattern == 5)
                {
                    functionIndex = 7;
                    countPattern = 0;
                }

                break;

            // Moves on at 3, so only three of the four allowed spawns happen.
            case 7: //3 , -3 x -- 1 -

                if (countPattern < 4)
                {
                    Pattern7();
                }

                countPattern++;

                if (countPattern == 3)
                {
                    functionIndex = 8;
                    countPattern = 0;
                }

                break;


            // Pattern8 uses prefab 8 whatever prefabIndex holds; four spawns, two idle ticks.
            case 8: //3 , -3 x -- 2 -

                if (countPattern < 4)
                {
                    Pattern8();
                }

                countPattern++;

                if (countPattern == 6)
                {
                    functionIndex = 9;
                    countPattern = 0;
                }

                break;
            // Five spawns of two rats each with no gap.
            case 9: //3 , 2 x -- 2,45 /-2,45 -

                if (countPattern < 5)
                {
                    Pattern9();
                }

                countPattern++;

                if (countPattern == 5)
                {
                    functionIndex = 10;
                    countPattern = 0;
                }

                break;

            // Five spawns of two rats, then two idle ticks.
            case 10: //0,66 , -0,66 x -- 2,45 /-2,45 -

                if (countPattern < 5)
                {
                    Pattern10();
                }

                countPattern++;

                if (countPattern == 7)
                {
                    functionIndex = 11;
                    countPattern = 0;
                }

                break;


            // Steps 11 to 13 spawn one formation each, then idle 3, 4 and 7 ticks.
            case 11: //3 , 2 x -- 1 -

                if (countPattern < 1)
                {
                    Pattern11();
                }

                countPattern++;

                if (countPattern == 4)
                {
                    functionIndex = 12;
                    countPattern = 0;
                }

                break;


            case 12: //3 , 2 x -- 1 -

                if (countPattern < 1)
                {
                    Pattern12();
                }

                countPattern++;

                if (countPattern == 5)
                {
                    functionIndex = 13;
                    countPattern = 0;
                }

                break;


            case 13: //3 , 2 x -- 1 -

                if (countPattern < 1)
                {
                    Pattern13();
                }

                countPattern++;

                if (countPattern == 8)
                {
                    // While the target is still 99 the loop stays in the pattern phase; after the
                    // first step 14 it returns to random.
                    if (maxCount_Target >= 200)
                    {
                        Random_Stop = true; //1
                        Pattern_Stop = false; //2
                        Bonus_Stop = false; //3
                    }
                    // Range(1, 7) excludes 7, so the next loop starts at a step from 1 to 6 and
                    // runs on in order.
                    functionIndex = Random.Range(1, 7);
                    countPattern = 0;
                }

                break;

            case 14:
                // Lead-in waits for the last spawned rat to test null; earlier ticks here do
                // nothing.
                if (prefabClone.gameObject == null)
                {
                    // OtherEnemy is active only on the first lead-in tick, so bonus settings and
                    // text colour are rolled once.
                    if (OtherEnemy.gameObject.activeInHierarchy == true)
                    {
                        // bonus_Pattern (0–2) picks the formation set in MixedPatternBonusRound;
                        // bonus_Type (1 or 2) picks random or mixed.
                        bonus_Pattern = Random.Range(0, 3); // 0, 1, 2
                        bonus_Type = Random.Range(1, 3); // 1 => random run | 2 => mixed run

                        RandomizeTextColor();
                    }


                    OtherEnemy.gameObject.SetActive(false);
                    ClearScreen();
                    Bonus_Text.gameObject.SetActive(true);
                    Bonus_Text_Animation.Play();
                    StartCoroutine(GetPause(4.0f));
                }


                break;

            default:

                break;

        }
    }

    private void ClearScreen()
    { 
        // Destroys every object tagged GameOver; with none found nothing happens.
        GameObject[] objectsToClear = GameObject.FindGameObjectsWithTag("GameOver");
        for(int i = 0; i < objectsToClear.Length; i++)
        {
            Destroy(objectsToClear[i]);
        }
    }

    private void RandomizeTextColor()
    {
        Color32[] bonusText_Colors = new Color32[6];
        bonusText_Colors[0] = new Color32(255, 206, 0, 255); //Yelo!
        bonusText_Colors[1] = new Color32(199, 255, 0, 255); //Verde-gaz!
        bonusText_Colors[2] = new Color32(0, 255, 76, 255); //Verde-ochelari!
        bonusText_Colors[3] = new Color32(0, 255, 255, 255); //Cieeeel!
        bonusText_Colors[4] = new Color32(255, 255, 255, 255); //Albe!
        bonusText_Colors[5] = new Color32(0, 0, 0, 255); //Negre! 
        // The int overload excludes 6, so any of the six colours can be chosen.
        int r = Random.Range(0, 6);
        bonus_Text.color = bonusText_Colors[r];
    }

    private void BonusRound()
    {
        // bonus_Type is 1 or 2 after step 14; any other value, such as its default 0, makes the
        // round do nothing.
        if(bonus_Type == 1)
        {
            RandomBonusRound();
        }else if(bonus_Type == 2)
        {
            MixedPatternBonusRound();
        }
    }

    private void RandomBonusRound()
    {
        timer_Random += Time.deltaTime;

        // One rat every 0.2 s until 60, about 12 s; position and prefab are rolled each frame but
        // used only on a spawning frame.
        if(countRandomRats != 60)
        {
            speed_RandomRats = 5.0f;

            float randomPos;
            randomPos = Random.Range(-1.95f, 1.95f);
            int rat = Random.Range(0, 5);
            if (timer_Random > 0.2f)
            {
                prefabClone = InstantiatorPatterns(new Vector3(randomPos, 5.0f, 0), rat);
                prefabClone.AddComponent<RandomRunScript>();
                timer_Random = 0.0f;
                countRandomRats++;
            }
        }

        // After the 60th rat the timer is no longer reset: the giant rat comes at 2 s and the
        // round ends at 9 s.
        if(countRandomRats == 60)
        {
            if(timer_Random > 2.0f)
            {
                InstantiateGiantRat();
            }

            if(timer_Random > 9.0f)
            {
                
                // If the saved speed plus 0.5 exceeds 5.0 the result is 5.0, else the saved speed
                // plus 0.1; e.g. 3.2 gives 3.3 and 4.6 gives 5.0.
                speed_RandomRats = (previous_Speed_Random + 0.5f) > 5.0f ? 5.0f : previous_Speed_Random + 0.1f ;
                Random_Stop = true;
                Pattern_Stop = false;
                Bonus_Stop = false;
                canSpawnGiantRat = true;
                // timer_Random is left above 9 s, so the random phase spawns on its first frame
                // and then resets the timer.
                countRandomRats = 0;
                Bonus_Text.gameObject.SetActive(false);
                OtherEnemy.gameObject.SetActive(true);
            }
        }
    }


    private void MixedPatternBonusRound()
    {
        // Rerolled 0 to 5 each frame; a wave uses the value from its spawning frame for all its
        // rats.
        prefabIndex = Random.Range(0, 6);
        timer_Random += Time.deltaTime;

        // One wave every 0.6 s until 20 waves, about 12 s.
        if (countRandomRats != 20 && timer_Random > 0.6f)
        {
            speed_PatternRats = 6.0f;

            // Each set places four rats per wave: sets 0 and 2 use four single-rat formations, set
            // 1 two formations of two rats.
            if (bonus_Pattern == 0) //--0--
            {
                Pattern1(); //2,45 x -- 3 -

                Pattern2(); //-2,45 x -- 3 -

                Pattern3(); //3 , -3 x -- 2 -

                Pattern4(); //3 , -3 x -- 2 -
            }
            else if (bonus_Pattern == 1) //--1--
            {
                Pattern9(); //3 , 2 x -- 2,45 /-2,45 -

                Pattern10(); //0,66 , -0,66 x -- 2,45 /-2,45 -
            }
            else if (bonus_Pattern == 2) //--2--
            {
                Pattern3(); //3 , -3 x -- 2 -

                Pattern4(); //3 , -3 x -- 2 -

                Pattern5(); //0 x -- 5 -

                Pattern6(); //0 x -- 5 -
            }



            countRandomRats++;

            timer_Random = 0.0f;
        }

        // Ends the same way as the random bonus round, through the shared timer.
        if (countRandomRats == 20)
        {
            if (timer_Random > 2.0f)
            {
                InstantiateGiantRat();
            }

            if (timer_Random > 9.0f)
            {
                // Pattern speed returns to its 3.0 start, losing what it gained in earlier pattern
                // phases.
                speed_PatternRats = 3.0f;

                speed_RandomRats = (previous_Speed_Random + 0.5f) > 5.0f ? 5.0f : previous_Speed_Random + 0.1f;
                Random_Stop = true;
                Pattern_Stop = false;
                Bonus_Stop = false;
                canSpawnGiantRat = true;
                countRandomRats = 0;
                Bonus_Text.gameObject.SetActive(false);
                OtherEnemy.gameObject.SetActive(true);
            }
        }
    }

    private void InstantiateGiantRat()
    {
        if (canSpawnGiantRat)
        {
            // Range(6, 8) excludes 8, so prefab 6 or 7.
            int giantRatIndex = Random.Range(6, 8);
            prefabClone = InstantiatorPatterns(new Vector3(0, 5.0f, 0), giantRatIndex);
            // The added GiantRat climbs slowly and needs 25 TrapStock1 hits to award 100 points.
            prefabClone.AddComponent<GiantRat>();
            canSpawnGiantRat = false;
        }
    }

    private void Pattern1()
    {
        // Each Pattern method spawns at fixed start points and attaches the matching movement
        // component; prefabClone ends on the last rat spawned.
        prefabClone = InstantiatorPatterns(new Vector3(2.45f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_1>();
    }

    private void Pattern2()
    {
        prefabClone = InstantiatorPatterns(new Vector3(-2.45f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_2>();
    }

    private void Pattern3()
    {
        prefabClone = InstantiatorPatterns(new Vector3(2.45f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_3>();
    }

    private void Pattern4()
    {
        prefabClone = InstantiatorPatterns(new Vector3(-2.45f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_4>();
    }

    private void Pattern5()
    {
        prefabClone = InstantiatorPatterns(new Vector3(0, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_5>();
    }

    private void Pattern6()
    {
        prefabClone = InstantiatorPatterns(new Vector3(0, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_6>();
    }

    private void Pattern7()
    {
        prefabClone = InstantiatorPatterns(new Vector3(0, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_7>();
    }

    private void Pattern8()
    {
        prefabClone = InstantiatorPatterns(new Vector3(0, 5.0f, 0), 8);
        prefabClone.AddComponent<Pattern_8>();
    }

    private void Pattern9()
    {
        prefabClone = InstantiatorPatterns(new Vector3(-2.45f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_9>();

        prefabClone = InstantiatorPatterns(new Vector3(-0.66f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_9>();
    }

    private void Pattern10()
    {
        prefabClone = InstantiatorPatterns(new Vector3(2.45f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_10>();

        prefabClone = InstantiatorPatterns(new Vector3(0.66f, 5.0f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_10>();
    }

    private void Pattern11()
    {
        // Five rats in a plus shape centred on (-0.17, 6.25).
        prefabClone = InstantiatorPatterns(new Vector3(-0.17f, 6.25f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_11>();

        prefabClone = InstantiatorPatterns(new Vector3(-1.2f, 6.25f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_11>();

        prefabClone = InstantiatorPatterns(new Vector3(0.93f, 6.25f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_11>();

        prefabClone = InstantiatorPatterns(new Vector3(-0.17f, 4.8f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_11>();

        prefabClone = InstantiatorPatterns(new Vector3(-0.17f, 7.68f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_11>();
    }

    private void Pattern12()
    {
        // Seven rats in a V with its point at the bottom, at (0, 4.67).
        prefabClone = InstantiatorPatterns(new Vector3(0, 4.67f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(0.63f, 5.44f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-0.63f, 5.44f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-1.21f, 6.16f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(1.18f, 6.16f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(1.66f, 6.9f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-1.73f, 6.9f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();
    }

    private void Pattern13()
    {
        //INIMA


        prefabClone = InstantiatorPatterns(new Vector3(-1.65f, 5.66f, 0), prefabIndex);
        // Fourteen rats; this formation reuses the Pattern_12 component.
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-1.09f, 4.9f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-0.27f, 4.51f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(0.6f, 4.8f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(1.18f, 5.54f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();


        prefabClone = InstantiatorPatterns(new Vector3(0.79f, 6.65f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(0.07f, 7.19f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-0.63f, 7.93f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-1.26f, 8.69f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();


        prefabClone = InstantiatorPatterns(new Vector3(-0.87f, 9.76f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(-0.22f, 10.41f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(0.47f, 10.45f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(1.11f, 10.17f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();

        prefabClone = InstantiatorPatterns(new Vector3(1.72f, 9.65f, 0), prefabIndex);
        prefabClone.AddComponent<Pattern_12>();
    }


    //Aici 'delegam' valoarea de intarziere
    private IEnumerator GetPause(float time)
    {
        yield return new WaitForSeconds(time);
        // Case 14 starts one pause per tick while it waits; only the first to end, while the
        // sequence still stands at 14, begins the bonus.
        if (functionIndex == 14)
        {
            // Reset so the next lead-in needs Count_Rat to pass the raised target; the next
            // pattern phase starts at step 1.
            Count_Rat = 0;
            Pattern_Stop = false;
            Bonus_Stop = true;
            Random_Stop = false;
            countPattern = 0;
            functionIndex = 1;
        }
    }

    
    private GameObject InstantiatorPatterns(Vector3 startPos, int index)
    {
        // Every enemy spawns rotated 180 degrees about Z; index must lie within enemyPrefab.
        return Instantiate(enemyPrefab[index],
                                                        startPos,
                                                        Quaternion.Euler(0, 0, 180));
    }
}
