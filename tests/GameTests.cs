// Tests of the game's jobs, through the start's scenes, frames, keys and the scripts' buttons.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    const float frame = 1 / 60f;

    /// <summary>
    /// xUnit makes a new instance for every test, so this runs before each one and resets static
    /// state that would carry over: saves, time scale, the scripts' static fields and the quit
    /// flag.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        TitleScreenLogic.musicBool = 0;
        ShopLogicScript.slothnum = 0;
        Application.quitCalled = false;
        Scenes.Register();
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // This frame runs the new scripts' Start before the test looks at the scene.
        Engine.Frame(frame);
    }

    static void Run(float seconds)
    {
        // This runs about seconds * 60 frames: Run(1) runs 60 and Run(2) runs 120.
        for (int i = 0; i < seconds / frame; i++)
        {
            Engine.Frame(frame);
        }
    }

    static void Press(KeyCode key)
    {
        // Scripts see the key down in this one frame only.
        Engine.pressed.Add(key);
        Engine.Frame(frame);
    }

    static T Get<T>(string name)
    {
        // Find skips inactive objects, so asking for a hidden one throws a NullReferenceException.
        return GameObject.Find(name).GetComponent<T>();
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    static void Pass(string name, string other)
    {
        // Only the first object gets the trigger, with the other's collider; the start's pass step
        // sends it both ways.
        GameObject.Find(name).SendMessage("OnTriggerEnter2D", Get<Collider2D>(other));
    }

    static void AssertScene(string scene)
    {
        // One frame runs first, so the scene a button loaded has started before its name is
        // checked.
        Engine.Frame(frame);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TitleShowsAndResetsTheSavesMutesAndOpensTheScenes()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        PlayerPrefs.SetInt("coinCount", 9);
        Load("TitleScreen");
        Assert.Equal("7", Get<Text>("HighScore").text);
        TitleScreenLogic title = Get<TitleScreenLogic>("TitleScreen");
        title.resetHighScore();
        Assert.Equal("0", Get<Text>("HighScore").text);
        title.resetGold();
        Assert.Equal(0, PlayerPrefs.GetInt("coinCount", -1));
        title.quitToDesktop();
        Assert.True(Application.quitCalled);
        title.gotoShop();
        AssertScene("ShopScreen");
        // The old title script left with its scene, so the title is loaded again before the next
        // button.
        Load("TitleScreen");
        Get<TitleScreenLogic>("TitleScreen").gotoAchievements();
        AssertScene("AchievementScreen");
        Load("TitleScreen");
        title = Get<TitleScreenLogic>("TitleScreen");
        title.muteHandler(true);
        Assert.False(Get<AudioSource>("Music").isPlaying);
        title.startGame();
        AssertScene("SampleScene");
        // Mute must outlast the move to the game scene, whose own Music is checked here.
        Assert.False(Get<AudioSource>("Music").isPlaying);
    }

    [Fact]
    public void FlapLiftsTheSlothUnlessPausedOrDead()
    {
        Load("SampleScene");
        Rigidbody2D body = Get<Rigidbody2D>("Sloth");
        Press(KeyCode.Mouse0);
        // 10 - 9.81 / 60 ≈ 9.8365 is the flap speed, flapStrength 10, less one frame of gravity
        // applied after Update.
        Assert.Equal(10 - 9.81f * frame, body.velocity.y, 4);
        Press(KeyCode.Escape);
        body.velocity = new Vector2(0, 0);
        Press(KeyCode.Mouse0);
        // Exactly 0 after a paused frame means no flap and no gravity, which needs a zero time
        // scale.
        Assert.Equal(0, body.velocity.y);
        Press(KeyCode.Escape);
        GameObject.Find("Sloth").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("Pipe") });
        Press(KeyCode.Mouse0);
        // After a pipe hit the click no longer flaps, so gravity leaves the speed below zero.
        Assert.True(body.velocity.y < 0);
    }

    [Fact]
    public void PassingAPipeScoresAndSavesOnlyANewBest()
    {
        PlayerPrefs.SetInt("HighScore", 2);
        Load("SampleScene");
        // Only the sloth scores: the pipe's trigger from the coin leaves the score at 0.
        Pass("Pipe", "Coin");
        Assert.Equal("0", Get<Text>("Score").text);
        Pass("Pipe", "Sloth");
        Assert.Equal("1", Get<Text>("Score").text);
        Assert.True(Get<AudioSource>("ScoreSound").isPlaying);
        // A score of 1 under the saved best of 2 leaves the best alone; reaching 3 replaces both
        // the shown and the saved best.
        Assert.Equal("2", Get<Text>("HighScore").text);
        Pass("Pipe", "Sloth");
        Pass("Pipe", "Sloth");
        Assert.Equal("3", Get<Text>("HighScore").text);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void CollectingACoinHidesItAndAddsItsValueToTheSavedCount()
    {
        PlayerPrefs.SetInt("coinCount", 7);
        Load("SampleScene");
        // Only the sloth collects: the coin's trigger from the pipe leaves the count at 7.
        Pass("Coin", "Pipe");
        Assert.Equal("7", Get<Text>("Coins").text);
        GameObject coin = GameObject.Find("Coin");
        Pass("Coin", "Sloth");
        // The coin stays in the scene with its renderer and collider off while its sound plays.
        Assert.False(coin.GetComponent<SpriteRenderer>().enabled || coin.GetComponent<Collider2D>().enabled);
        Assert.True(coin.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("8", Get<Text>("Coins").text);
        Assert.Equal(8, PlayerPrefs.GetInt("coinCount"));
    }

    [Fact]
    public void HittingAPipeOrFallingEndsTheRunAndRestartStartsAfresh()
    {
        Load("SampleScene");
        LogicScript logic = Get<LogicScript>("Logic");
        logic.addScore(1);
        GameObject.Find("Sloth").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("Pipe") });
        Assert.True(Shown("GameOverScreen"));
        Time.timeScale = 0;
        logic.restartGame();
        AssertScene("SampleScene");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0", Get<Text>("Score").text);
        Assert.False(Shown("GameOverScreen"));
        // With no flap for 120 frames, the sloth falls about 9.81 × 7260 / 3600 ≈ 19.8 units, and
        // the game-over screen shows again.
        Run(2);
        Assert.True(Shown("GameOverScreen"));
    }

    [Fact]
    public void EscapePausesUntilEscapeOrResumeAndQuitLeavesTimeRunning()
    {
        Load("SampleScene");
        MenuManagerLogic menu = Get<MenuManagerLogic>("MenuManager");
        Press(KeyCode.Escape);
        Assert.True(Shown("PauseMenu"));
        float x = GameObject.Find("Pipe").transform.position.x;
        Run(1);
        // While the game is paused, the pipe stays put for a whole second.
        Assert.Equal(x, GameObject.Find("Pipe").transform.position.x);
        Press(KeyCode.Escape);
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Press(KeyCode.Escape);
        menu.resumeGame();
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Press(KeyCode.Escape);
        menu.quitScene();
        AssertScene("TitleScreen");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PipesSpawnWithinTheirHeightAndGoPastTheDeadZone()
    {
        Load("SampleScene");
        Assert.True(Shown("Coin"));
        GameObject first = GameObject.Find("Pipe");
        Run(2.6f);
        // The next pipe comes between 2.6 and 2.9 seconds after the load, so one pipe is counted
        // here and a new one appears after.
        Assert.Single(Engine.objects.FindAll(found => found.name == "Pipe"));
        Run(0.3f);
        GameObject second = Engine.objects.FindLast(found => found.name == "Pipe");
        Assert.NotSame(first, second);
        // heightOffset 10 around the spawner's height 0 keeps a pipe's y within -10 to 10.
        Assert.InRange(second.transform.position.y, -10, 10);
        first.transform.position = new Vector3(-46, 0, 0);
        Engine.Frame(frame);
        // Moved to x -46, the first pipe is destroyed in the next frame and leaves the list at
        // that frame's end.
        Assert.DoesNotContain(first, Engine.objects);
    }

    [Fact]
    public void ShopSellsASkinOnceForItsPriceAndTheSlothWearsIt()
    {
        PlayerPrefs.SetInt("coinCount", 35);
        Load("ShopScreen");
        ShopLogicScript shop = Get<ShopLogicScript>("Shop");
        Assert.False(Shown("s2o"));
        // 35 coins do not buy skin four: nothing is charged, its label stays hidden and the chosen
        // skin stays 0.
        shop.buySlothFour();
        Assert.Equal(35, PlayerPrefs.GetInt("coinCount"));
        Assert.False(Shown("s4o"));
        Assert.Equal(0, ShopLogicScript.slothnum);
        shop.buySlothTwo();
        // Skin two costs 20: 35 becomes 15, it is saved as owned and its label shows.
        Assert.Equal("15", Get<Text>("Coins").text);
        Assert.Equal(1, PlayerPrefs.GetInt("sloth2o"));
        Assert.True(Shown("s2o"));
        shop.normalSloth();
        shop.buySlothTwo();
        Assert.Equal(15, PlayerPrefs.GetInt("coinCount"));
        // Buying an owned skin again charges nothing and leaves skin two chosen.
        Assert.Equal(1, ShopLogicScript.slothnum);
        Load("SampleScene");
        // The game scene then draws the sloth with skin two's sprite.
        Assert.Equal("THsloth", Get<SpriteRenderer>("Sloth").sprite.name);
        Load("ShopScreen");
        Assert.True(Shown("s1o") && Shown("s2o"));
        Assert.False(Shown("s3o") || Shown("s4o") || Shown("s5o") || Shown("s6o"));
    }

    [Fact]
    public void MetAchievementsHideTheirPanelsAndUnmetOnesKeepThem()
    {
        PlayerPrefs.SetInt("coinCount", 100);
        PlayerPrefs.SetInt("HighScore", 22);
        foreach (string skin in new[] { "sloth2o", "sloth3o", "sloth4o", "sloth5o", "sloth6o" })
        {
            PlayerPrefs.SetInt(skin, 1);
        }
        Load("AchievementScreen");
        AchievementManager manager = Get<AchievementManager>("Achievements");
        // With 100 coins, a best of 22 and all five skins, four achievements are met and 100Score
        // is not.
        foreach (string met in new[] { "5 5", "100", "22", "6" })
        {
            Assert.False(Shown(met));
            Assert.True(manager.AchievementUnlocked(met));
        }
        Assert.True(Shown("100Score"));
        Assert.False(manager.AchievementUnlocked("100Score"));
        PlayerPrefs.SetInt("HighScore", 4);
        Load("AchievementScreen");
        // Lowering the best to 4 unmeets 5 5 on the next load.
        Assert.True(Shown("5 5"));
        Assert.False(Get<AchievementManager>("Achievements").AchievementUnlocked("5 5"));
    }

    [Fact]
    public void MuteTogglesPauseTheMusicAndSetTheScoreVolume()
    {
        Load("SampleScene");
        LogicScript logic = Get<LogicScript>("Logic");
        logic.muteHandler(true);
        Assert.False(Get<AudioSource>("Music").isPlaying);
        logic.muteHandler(false);
        Assert.True(Get<AudioSource>("Music").isPlaying);
        logic.muteHandlerScore(true);
        // Muting the score sound sets its volume to 0, and unmuting sets it to 0.05, not 1.
        Assert.Equal(0, Get<AudioSource>("ScoreSound").volume);
        logic.muteHandlerScore(false);
        Assert.Equal(0.05f, Get<AudioSource>("ScoreSound").volume);
        Get<AudioMangerScript>("AudioManager").playCoinSound();
        Assert.True(Get<AudioSource>("CoinSound").isPlaying);
        Load("ShopScreen");
        ShopLogicScript shop = Get<ShopLogicScript>("Shop");
        shop.muteHandler(true);
        Assert.False(Get<AudioSource>("Music").isPlaying);
        shop.muteHandler(false);
        Assert.True(Get<AudioSource>("Music").isPlaying);
    }
}
