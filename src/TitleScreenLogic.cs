/*
 * Runs the title scene: loading other scenes, showing the saved high score, resetting saved
 * progress and muting music. The mute choice is stored in the static musicBool, which LogicScript
 * checks when the game scene starts. This keeps the choice across scenes for the session.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleScreenLogic : MonoBehaviour
{
    public GameObject btnSelect;

    public Text highScoreTxt;

    public AudioSource musicSound;
    /// <summary>
    /// 0 means music on and 1 means muted. It starts at 0 and is not saved, so a new session begins
    /// unmuted.
    /// </summary>
    public static int musicBool;


    // Start is called before the first frame update
    public void Start()
    {
        UpdateHighScoreText();
        
        if (musicBool == 0)
        {
            // The isPlaying check keeps a track that is already running from restarting.
            if (musicSound.isPlaying == false)
            {
                musicSound.Play();
            }

        }
        else if (musicBool == 1)
        {
            if (musicSound.isPlaying == true)
            {
                musicSound.Pause();
            }

        }
        
        
    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void startGame()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void quitToDesktop()
    {
        Application.Quit();

    }

    public void UpdateHighScoreText()
    {
        highScoreTxt.text = $"{PlayerPrefs.GetInt("HighScore", 0)}";
    }

    public void gotoAchievements()
    {
        SceneManager.LoadScene("AchievementScreen");
    }

    /// <summary>
    /// Writing 0 and then refreshing the label makes the title screen show the reset at once.
    /// </summary>
    public void resetHighScore()
    {
        PlayerPrefs.SetInt("HighScore", 0);
        UpdateHighScoreText();
    }

    public void resetGold()
    {
        // The gold total is not shown on this screen, so there is no label to refresh.
        PlayerPrefs.SetInt("coinCount", 0);
    }
 
    public void gotoShop()
    {
        SceneManager.LoadScene("ShopScreen");
    }

    public void muteHandler(bool mute)
    {
        if (mute)
        {
            musicSound.Pause();
            // Recording the state here is what lets LogicScript.Start keep the game scene's music
            // paused.
            musicBool = 1;
        }
        else
        {
            musicSound.UnPause();
            musicBool = 0;
        }
    }


}
