/*
 * Builds the five achievements shown on the achievement screen and checks them every frame. Each
 * achievement that has been earned hides one of the ach GameObjects. Coin count and high score are
 * read from PlayerPrefs once, at Start. The five sloth ownership flags are read into x1 to x5 at
 * the same time. The conditions are lambdas over this component's fields, so they see whatever
 * values those fields hold when they are checked. Start must run before Update, because Update
 * indexes the list directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class AchievementManager : MonoBehaviour
{
    public List<Achievement> achievements;
    public GameObject ach1;
    public GameObject ach2;
    public GameObject ach3;
    public GameObject ach4;
    public GameObject ach5;
    public int coinAmount;
    public int highScorePlayer;
    public AudioSource musicSound;
    public int x1;
    public int x2;
    public int x3;
    public int x4;
    public int x5;

    public void mainMenu()
    {
        SceneManager.LoadScene("TitleScreen");
    }
    /// <summary>
    /// Returns false when the list is null or no achievement has that title. If two share a title,
    /// Array.Find returns the first one.
    /// </summary>
    public bool AchievementUnlocked(string achievementName)
    {
        if (achievements == null) return false;
        Achievement a = Array.Find<Achievement>(achievements.ToArray(), ach => achievementName == ach.title);
        return a != null && a.achieved;
    }

    // Start is called before the first frame update
    void Start()
    {
        InitializeAchievements();
        // These run after InitializeAchievements, but the "6" condition reads x1 to x5 lazily, so
        // by the first Update it sees the loaded values. A missing key reads as 0, which counts as
        // not owned.
        x1 = PlayerPrefs.GetInt("sloth2o");
        x2 = PlayerPrefs.GetInt("sloth3o");
        x3 = PlayerPrefs.GetInt("sloth4o");
        x4 = PlayerPrefs.GetInt("sloth5o");
        x5 = PlayerPrefs.GetInt("sloth6o");
    }

    void InitializeAchievements()
    {
        // The current field value is passed as the default, so a missing key keeps the value set
        // in the Inspector. Nothing reloads these values later in the scene.
        coinAmount = PlayerPrefs.GetInt("coinCount", coinAmount);
        highScorePlayer = PlayerPrefs.GetInt("HighScore", highScorePlayer);
        // An existing list is kept as it is, and no default achievements are added to it.
        if (achievements != null) return;

        achievements = new List<Achievement>();
        achievements.Add(new Achievement("5 5","Have 5 Coins and 5 High Score", ((o) => (coinAmount >= 5) && (highScorePlayer >= 5))));
        achievements.Add(new Achievement("100","Have 100 Coins", ((o) => (coinAmount >= 100))));
        achievements.Add(new Achievement("100Score", "Have 100 Coins", ((o) => (highScorePlayer >= 100))));
        achievements.Add(new Achievement("22","Have 100 Coins", ((o) => (highScorePlayer >= 22))));
        achievements.Add(new Achievement("6","all sloth",((o) =>(x1 == 1 && x2== 1 && x3 == 1 && x4== 1 && x5 == 1))));
    }

    // Update is called once per frame
    void Update()
    {
        // Each achievement flag only turns on, so once it is set its object is hidden again every
        // frame. The indexes follow the order of the Add calls above. Index 0 hides ach1, 1 hides
        // ach4, 2 hides ach3, 3 hides ach5 and 4 hides ach2. The list needs at least five entries.
        CheckAchievementCompletion();
        if (achievements[0].achieved == true)
        {
            ach1.SetActive(false);
        }
        if (achievements[1].achieved == true)
        {
            ach4.SetActive(false);
        }
        if (achievements[2].achieved == true)
        {
            ach3.SetActive(false);
        }
        if (achievements[3].achieved == true)
        {
            ach5.SetActive(false);
        }
        if (achievements[4].achieved == true)
        {
            ach2.SetActive(false);
        }

    }

    void CheckAchievementCompletion()
    {
        if (achievements == null) return;
        foreach(Achievement a in achievements)
        {
            a.UpdateCompletion();
        }
    }

    

    /// <summary>
    /// Pause and UnPause keep the playback position, so unmuting resumes the track rather than
    /// restarting it.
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

}
