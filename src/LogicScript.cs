/*
 * Holds the in-run score and the game-over state for the play scene. addScore updates the label,
 * plays a sound and saves a new high score to PlayerPrefs "HighScore" as soon as it is passed. At
 * Start, music plays or stays paused depending on the mute state recorded by the title screen.
 * Restart and quit both reset Time.timeScale, which is global and is not restored by loading a
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LogicScript : MonoBehaviour
{
    public int playerScore;
    public Text scoreText;
    public GameObject gameOverScreen;
    public AudioSource scoreSound;
    public Text highScoreText;
    public AudioSource musicSound;


    // Start is called before the first frame update
    public void Start()
    {
        UpdateHighScoreText();
        // musicBool is static on TitleScreenLogic. 0 starts the music and 1 pauses it if it is
        // playing. Any other value does neither.
        if (TitleScreenLogic.musicBool == 0)
        {
            musicSound.Play();
        }
        else if (TitleScreenLogic.musicBool == 1)
        {
            if (musicSound.isPlaying == true)
            {
                musicSound.Pause();
            }

        }
        
    }

    [ContextMenu("Increase Score")]
    public void addScore(int scoreToAdd)
    {
        // For example, a score of 4 plus 1 gives 5. The label shows "5", and CheckHighScore then
        // compares 5 with the stored best.
        playerScore = playerScore + scoreToAdd;
        scoreText.text = playerScore.ToString();
        scoreSound.Play();
        CheckHighScore();
    }

    public void restartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        // Time.timeScale is global and survives the reload. Setting it back to 1 undoes a pause
        // made with the menu.
        Time.timeScale = 1;

    }

    public void quitScene()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("TitleScreen");
    }


    public void gameOver()
    {
        // Only the screen is shown. Time, input and scoring are left to other code.
        gameOverScreen.SetActive(true);
       

    }

    public void CheckHighScore()
    {
        // A missing key counts as 0. For example, with 7 stored, a score of 8 saves 8 and
        // refreshes the label, while a score of 7 changes nothing.
        if (playerScore > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", playerScore);
            UpdateHighScoreText();
        }
    }

    public void UpdateHighScoreText()
    {
        highScoreText.text = $"{PlayerPrefs.GetInt("HighScore", 0)}";
    }

    /// <summary>
    /// Unlike TitleScreenLogic.muteHandler, this does not update musicBool, so the choice is not
    /// carried to other scenes.
    /// </summary>
    public void muteHandler(bool mute)
    {
        if (mute)
        {
            musicSound.Pause();
        }
        else
        {
            musicSound.UnPause();
        }
    }
    public void muteHandlerScore(bool mute)
    {
        if (mute)
        {
            scoreSound.volume = 0;
        }
        else
        {
            // 0.05 is the volume used when the score sound is unmuted.
            scoreSound.volume = 0.05f;
        }
    }


}
