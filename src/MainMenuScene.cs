/*
 * Runs the main menu, the in-game pause and the score-board screen. Each frame, Update syncs the
 * buy logos and the selection highlight with saved purchase flags, handles Escape according to the
 * active build index, and applies the Song and Music prefs to the toggles and the background
 * AudioSources. The public methods are button handlers. When the song source is enabled they play
 * a click, then they write PlayerPrefs and load scene 0, 1 or 2. The static isHomeButtonPressed
 * carries over into the next scene 0, where GameRating reads it. isPaused lives on each instance
 * and is flipped only by PauseAndResume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class MainMenuScene : MonoBehaviour {
    
    /// <summary>
    /// Assigned in Awake, so each newly loaded instance replaces the previous one.
    /// </summary>
    public static MainMenuScene Instance;

    public Image selection_Image;

    public GameObject PauseMenu;
    public GameObject instantiator_Object;

    public GameObject options;
    public GameObject mainMenu;

    public GameObject buylogo1;
    public GameObject buylogo2;

    /// <summary>
    /// Local positions of the highlight for trap stock index 0, 1 and 2; any stored index outside
    /// 0–2 would fall outside this array.
    /// </summary>
    Vector3[] selection_Position = { new Vector3(-169.8f, -215.1f, 0), new Vector3(-5.1f, -215.1f, 0),
        new Vector3(156.3f, -215.1f, 0)};

    /// <summary>
    /// Starts false on every new instance, so each scene load begins unpaused.
    /// </summary>
    bool isPaused;

    public Toggle song_Toggle;
    public Toggle music_Toggle;

    AudioSource[] Sounds;
    AudioSource background_Music;
    AudioSource background_Song;

    public GameObject Rate_Game;
    string Rate_URL = "market://details?id=com.example.RatTrapStock";

    /// <summary>
    /// Static so it survives SceneManager.LoadScene. Escape in scene 2 and Home set it before
    /// loading scene 0, and GameRating reads it there. No shown code sets it back to false.
    /// </summary>
    static bool isHomeButtonPressed;

    void Awake(){
        Instance = this;
    }

    void Start () {

        // Fixes width/height at 0.6, for example 600 by 1000, whatever the device screen is.
        Camera.main.aspect = 0.6f;

        GameRating();

        // Expects the tagged object to carry at least two AudioSources. If it is missing, both
        // sources stay null and the OnOff methods skip them.
        GameObject musicObject = GameObject.FindGameObjectWithTag("BackgroundMusic");

        if (musicObject != null){

            Sounds = musicObject.GetComponents<AudioSource>();

            // The first source is started and stopped as music. The second is enabled and disabled
            // as song, and its enabled state gates every button click sound.
            background_Music = Sounds[0];
            background_Song = Sounds[1];
        }
    }
    
    void Update() {

        // After Destroy, Unity's overloaded null check reports the logos as null. Once both are
        // gone, the per-frame selection sync stops.
        if (buylogo1 != null || buylogo2 != null){

            DeleteBuyAndChangeSelection();
        }

        // Escape is handled before the audio state is reapplied each frame.
        BackButtonDown();
        SongAndMusicState();
    }


    void BackButtonDown() {

        if (Input.GetKeyDown(KeyCode.Escape)){

            // Scene 0: Back leaves options or quits. Scene 1: it toggles pause. Scene 2: it
            // returns to scene 0 and marks the home return.
            if (SceneManager.GetActiveScene().buildIndex == 0){

                // Uses the same panel test as OptionsAndBackFromOptions. Any other panel
                // combination quits the app.
                if (options.activeInHierarchy && !mainMenu.activeInHierarchy){

                    if (background_Song.isActiveAndEnabled){

                        BackgroundSoundAndMusic.instance.PlayButtonSound();
                    }
                    
                    options.SetActive(false);
                    mainMenu.SetActive(true);
                }
                else
                {
                    Application.Quit();
                }

            }
            else if (SceneManager.GetActiveScene().buildIndex == 1){

                PauseAndResume();

            }else if (SceneManager.GetActiveScene().buildIndex == 2){

                if (background_Song.isActiveAndEnabled){

                    BackgroundSoundAndMusic.instance.PlayButtonSound();
                }

                // Set before LoadScene so the next scene 0 Start sees it when it calls GameRating.
                isHomeButtonPressed = true;

                SceneManager.LoadScene(0);
            }
        }
    }


    void GameRating() {

        // RatIt and Nothanks store 3. Any other value, including the default 0, leaves the rating
        // prompt available.
        int isRating = PlayerPrefs.GetInt("NoRating", 0);

        if (isRating == 3){

            if (Rate_Game != null){

                Destroy(Rate_Game.gameObject);
            }
        }
        else{
            
            // The prompt appears only in scene 0 and only after a return through Home or Escape
            // from scene 2.
            if (SceneManager.GetActiveScene().buildIndex == 0 && isHomeButtonPressed){

                if (Rate_Game != null){

                    Rate_Game.SetActive(true);
                }
            }
        }
    }


    void DeleteBuyAndChangeSelection() {

        // The saved index is used directly as a selection_Position subscript, so it must stay 0–2.
        int indexOf_Selected_TrapStock = PlayerPrefs.GetInt("IndexOfTrapStock", 0);

        int destroy_BlastTrapStock = PlayerPrefs.GetInt("ForDestroyLogoBuy1", 0);
        int destroy_DragonTrapStock = PlayerPrefs.GetInt("ForDestroyLogoBuy2", 0);


        // If Buy Product "BlastTrapStock" is Available, Destroy Buy logo
        if (destroy_BlastTrapStock == 1 && buylogo1 != null)
        {
            Destroy(buylogo1.gameObject);
        }

        // If Buy Product "DragonTrapStock" is Available, Destroy Buy logo
        if (destroy_DragonTrapStock == 2 && buylogo2 != null)
        {
            Destroy(buylogo2.gameObject);
        }

        // Change selection Position, Image between three TrapStock.
        selection_Image.rectTransform.localPosition = selection_Position[indexOf_Selected_TrapStock];
    }


    /// <summary>
    /// Toggles between paused and running. Setting timeScale to 0 makes Time.deltaTime 0, which
    /// freezes every deltaTime-driven mover. Disabling the instantiator object stops its Update
    /// from spawning. Resuming reverses both.
    /// </summary>
    public void PauseAndResume()
    {
        if (background_Song.isActiveAndEnabled)
        {

            BackgroundSoundAndMusic.instance.PlayButtonSound();
        }


        //1 is equal to normal time of Game.
        //0 is for Pause Game.

        if (!isPaused){

            //0 is for Pause the game.
            Time.timeScale = 0;

            if (PauseMenu != null){

                PauseMenu.SetActive(true);
            }

            if (instantiator_Object != null)
            {
                instantiator_Object.SetActive(false);
            }

            isPaused = true;
        }

        else{

            //Actual game time.
            Time.timeScale = 1;

            if (PauseMenu != null){

                PauseMenu.SetActive(false);
            }

            if (instantiator_Object != null)
            {
                instantiator_Object.SetActive(true);
            }

            isPaused = false;
        }
    }

    void SongAndMusicState() {

        // Copies saved prefs onto the toggles every frame. A stored value other than 0 or 1 leaves
        // a toggle as it is.
        if (song_Toggle != null || music_Toggle != null){


            if (PlayerPrefs.GetInt("Song", 1) == 0){

                song_Toggle.isOn = false;
            }
            else if (PlayerPrefs.GetInt("Song", 1) == 1){

                song_Toggle.isOn = true;
            }


            if (PlayerPrefs.GetInt("Music", 1) == 0){

                music_Toggle.isOn = false;
            }
            else if (PlayerPrefs.GetInt("Music", 1) == 1){

                music_Toggle.isOn = true;
            }
        }

        // Music is applied before song on each call.
        OnOffBackgroundMusic();
        OnOffBackgroundSong();
    }

    /// <summary>
    /// Song is switched by enabling the component, not by stopping it. The click-sound checks
    /// elsewhere rely on isActiveAndEnabled for this reason.
    /// </summary>
    void OnOffBackgroundSong() {

        int valueOfSong = PlayerPrefs.GetInt("Song", 1);

        if (valueOfSong == 0){

            if (background_Song != null){

                background_Song.enabled = false;
            }
        }

        else if (valueOfSong == 1){

            if (background_Song != null){

                background_Song.enabled = true;
            }
        }
    }

    void OnOffBackgroundMusic(){

        int valueOfMusic = PlayerPrefs.GetInt("Music", 1);

        if (valueOfMusic == 0){

            // The isPlaying checks keep the per-frame calls from restarting a clip that is already
            // running.
            if (background_Music != null && background_Music.isPlaying){

                background_Music.Stop();
            }
        }

        else if (valueOfMusic == 1){

            if (background_Music != null && !background_Music.isPlaying){

                background_Music.Play();
            }
        }
    }

    // Two functions for two different toggleButtons.
    public void Song(bool value) {

        // Stores 1 for on and 0 for off. The next Update applies it through SongAndMusicState.
        if (value){

            PlayerPrefs.SetInt("Song", 1);
        }

        else{

            PlayerPrefs.SetInt("Song", 0);
        }
    }

    public void Music(bool value) {

        // Same 1/0 encoding as Song, read back by OnOffBackgroundMusic each frame.
        if (value)
        {

            PlayerPrefs.SetInt("Music", 1);
        }

        else
        {

            PlayerPrefs.SetInt("Music", 0);
        }
    }

    //Methods for buttons.
    public void Home() {

        // Shows a video ad before leaving.
        AdManagerScript.Instance.ShowVideo();

        if (background_Song.isActiveAndEnabled)
        {

            BackgroundSoundAndMusic.instance.PlayButtonSound();
        }

        // timeScale persists across scene loads. Home can be pressed while paused at 0, and
        // without this reset the menu would stay frozen.
        Time.timeScale = 1;

        isHomeButtonPressed = true;

        SceneManager.LoadScene(0);
    }

    public void Play() {

        if (background_Song.isActiveAndEnabled)
        {

            BackgroundSoundAndMusic.instance.PlayButtonSound();
        }

        SceneManager.LoadScene(1);
    }

    public void ScoreBoard() {

        // Value 1 makes ShowScoresInScorBoard title the next screen "ScoreBoard".
        ShowScoresInScorBoard.isScoreBoardOrGameOver = 1;

        if (background_Song.isActiveAndEnabled)
        {

            BackgroundSoundAndMusic.instance.PlayButtonSound();
        }

        SceneManager.LoadScene(2);
    }

    public void OptionsAndBackFromOptions() {

        if (background_Song.isActiveAndEnabled)
        {

            BackgroundSoundAndMusic.instance.PlayButtonSound();
        }

        // Shows whichever of the two panels is hidden. If both are in any other state, the main
        // menu is shown.
        if (mainMenu.activeInHierarchy && !options.activeInHierarchy)
        {

            mainMenu.SetActive(false);
            options.SetActive(true);
        }
        else{

            options.SetActive(false);
            mainMenu.SetActive(true);
        }
    }

    public void Exit() {

        Application.Quit();
    }

    public void RatIt() {

        Application.OpenURL(Rate_URL);

        // Stores 3 so GameRating destroys the prompt on every later start.
        PlayerPrefs.SetInt("NoRating", 3);
        Destroy(Rate_Game.gameObject);
    }

    public void RemindMeLater() {

        // Hides the prompt without saving anything, so it shows again on the next home return.
        Rate_Game.SetActive(false);
    }

    public void Nothanks() {

        PlayerPrefs.SetInt("NoRating", 3);
        Destroy(Rate_Game.gameObject);
    }

    /// <summary>
    /// Index 0 is always selectable. Index 1 needs BlastTrapStock_Bought equal to 8 and index 2
    /// needs DragonTrapStock_Bought equal to 6, otherwise a purchase starts. The highlight moves
    /// before this check. On the purchase path the saved index stays unchanged, and while a buy
    /// logo exists the next Update moves the highlight back to the saved slot.
    /// </summary>
    public void ChangePositionOFSelectionImageAndBuyProducts(int position_Number) {

        int bought_BlastTrapStock = PlayerPrefs.GetInt("BlastTrapStock_Bought", 0);
        int bought_DragonTrapStock = PlayerPrefs.GetInt("DragonTrapStock_Bought", 0);


        if (background_Song.isActiveAndEnabled){

            BackgroundSoundAndMusic.instance.PlayButtonSound();
        }


        selection_Image.rectTransform.localPosition = selection_Position[position_Number];

        if (position_Number == 0){

            // Sets the runtime index and the saved pref together, so both stay in step.
            SpawnTrapStock.indexOf_TrapStock = 0;

            PlayerPrefs.SetInt("IndexOfTrapStock", 0);
        }

        else if (position_Number == 1){

            if (bought_BlastTrapStock == 8){

                SpawnTrapStock.indexOf_TrapStock = 1;
                PlayerPrefs.SetInt("IndexOfTrapStock", 1);
            }
            else{

                PurchaserScript.Purchase_Instance.BuyBlastTrapStock();
            }
        }

        else if (position_Number == 2){

            if (bought_DragonTrapStock == 6){

                SpawnTrapStock.indexOf_TrapStock = 2;
                PlayerPrefs.SetInt("IndexOfTrapStock", 2);
            }

            else{

                PurchaserScript.Purchase_Instance.BuyDragonTrapStock();
            }
        }
    }
}
