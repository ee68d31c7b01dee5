/*
 * Fills the score screen from PlayerPrefs. It titles the screen from a static mode flag, shows
 * current and high scores, and loads and saves the player's name.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShowScoresInScorBoard : MonoBehaviour {

    public Text current_Scores_Text;
    public Text high_Scores_Text;

    public InputField userNameField;

    public Text title_SB_GO;

    int high_Scores;
    int curr_Scores;

    /// <summary>
    /// MainMenuScene.ScoreBoard sets 1. Any value other than 1 or 2 leaves the title text
    /// untouched.
    /// </summary>
    public static int isScoreBoardOrGameOver = 0;


    void Start() {

        if (title_SB_GO != null)
        {

            ChangeTitleOfScoreBoard();
        }

        ShowScoresInTheBoard();

        if (userNameField != null){

            // A new player sees the placeholder "Your Name" until SetUserName stores one.
            userNameField.text = PlayerPrefs.GetString("User", "Your Name");
        }
    }


    void ChangeTitleOfScoreBoard() {

        if (isScoreBoardOrGameOver == 1) {

            title_SB_GO.text = "ScoreBoard";
            title_SB_GO.color = new Color32(255, 221, 77, 230);

        }
        else if (isScoreBoardOrGameOver == 2) {

            title_SB_GO.text = "GameOver";
            title_SB_GO.color = Color.red;
        }
    }


    void ShowScoresInTheBoard() {

        // Both default to 0 when the keys are absent.
        high_Scores = PlayerPrefs.GetInt("High_Scores", 0);
        curr_Scores = PlayerPrefs.GetInt("Curr_Scores", 0);


        // If the current score is equal or higher, both fields show it. For example, high 10 and
        // current 12 shows 12 twice. Nothing here writes High_Scores back.
        if (high_Scores > curr_Scores) {

            current_Scores_Text.text = curr_Scores.ToString();
            high_Scores_Text.text = high_Scores.ToString();
        }
        else {

            high_Scores_Text.text = curr_Scores.ToString();
            current_Scores_Text.text = curr_Scores.ToString();
        }
    }



    public void SetUserName(string username) {

        // Saves the typed name under "User", the key Start reads.
        PlayerPrefs.SetString("User", username);
    }
}
