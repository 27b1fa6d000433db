// The game's four scenes, made in code as their inspectors would set them, and registered by name.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Only the builders are stored here; SceneManager.LoadScene runs one after clearing the old
    /// objects, then wakes what it made.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["TitleScreen"] = TitleScreen;
        SceneManager.scenes["SampleScene"] = SampleScene;
        SceneManager.scenes["ShopScreen"] = ShopScreen;
        SceneManager.scenes["AchievementScreen"] = AchievementScreen;
    }

    static T Make<T>(string name) where T : Component, new()
    {
        // The GameObject constructor adds the object to Engine.objects, so everything a builder
        // makes joins the scene being loaded.
        return new GameObject(name).AddComponent<T>();
    }

    static AudioSource Silent(string name)
    {
        AudioSource source = Make<AudioSource>(name);
        // This is off so the load's wake leaves the source quiet; it sounds only when a script
        // plays it.
        source.playOnAwake = false;
        return source;
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        // While inactive, it is skipped by Find, by the frame's updates and by the printed screen
        // until a script shows it.
        hidden.SetActive(false);
        return hidden;
    }

    static Text Label(string name, string text)
    {
        Text label = Make<Text>(name);
        label.text = text;
        return label;
    }

    static void TitleScreen()
    {
        TitleScreenLogic title = Make<TitleScreenLogic>("TitleScreen");
        title.highScoreTxt = Make<Text>("HighScore");
        // Music keeps playOnAwake true, so it plays from the load on.
        title.musicSound = Make<AudioSource>("Music");
    }

    static void SampleScene()
    {
        LogicScript logic = Make<LogicScript>("Logic");
        logic.gameObject.tag = "Logic";
        logic.scoreText = Label("Score", "0");
        logic.highScoreText = Make<Text>("HighScore");
        logic.gameOverScreen = Hidden("GameOverScreen");
        logic.scoreSound = Silent("ScoreSound");
        logic.musicSound = Make<AudioSource>("Music");

        MenuManagerLogic menu = Make<MenuManagerLogic>("MenuManager");
        menu.menu = Hidden("PauseMenu");

        BirdScript bird = Make<BirdScript>("Sloth");
        GameObject sloth = bird.gameObject;
        sloth.tag = "Sloth";
        sloth.layer = 3;
        // Engine.Frame pulls down only objects with a Rigidbody2D, so the sloth alone falls.
        bird.myRigidbody = sloth.AddComponent<Rigidbody2D>();
        sloth.AddComponent<SpriteRenderer>();
        sloth.AddComponent<Collider2D>();
        bird.flapStrength = 10;
        bird.sloth = new Sprite("sloth");
        bird.THsloth = new Sprite("THsloth");
        bird.mSloth = new Sprite("mSloth");
        bird.vSloth = new Sprite("vSloth");
        bird.sSloth = new Sprite("sSloth");
        bird.cSloth = new Sprite("cSloth");
        // Both scripts share the one pause menu object.
        bird.menuScreen = menu.menu;

        PipeSpawnScript spawner = Make<PipeSpawnScript>("PipeSpawner");
        spawner.transform.position = new Vector3(30, 0, 0);
        spawner.spawnRate = 2;
        // The spawner sits at height 0, and the tests expect spawned pipes between -10 and 10.
        spawner.heightOffset = 10;
        spawner.coinSpawnRate = 3;
        // A prefab stays out of Engine.objects, so it never wakes or updates; the components added
        // below are copied into each instance.
        spawner.pipe = GameObject.Prefab("Pipe");
        spawner.pipe.AddComponent<PipeMoveScript>();
        spawner.pipe.AddComponent<PipeMiddleScript>();
        spawner.pipe.AddComponent<Collider2D>();
        spawner.coin = GameObject.Prefab("Coin");
        // Each coin is worth 1; in the tests, collecting one raises a saved count of 7 to 8.
        spawner.coin.AddComponent<CoinMoveScript>().value = 1;
        spawner.coin.AddComponent<AudioSource>().playOnAwake = false;
        spawner.coin.AddComponent<SpriteRenderer>().sprite = new Sprite("coin");
        spawner.coin.AddComponent<Collider2D>();

        Make<CoinCounterScript>("CoinCounter").coinText = Make<Text>("Coins");
        Make<AudioMangerScript>("AudioManager").coinSoundz = Silent("CoinSound");
    }

    static void ShopScreen()
    {
        ShopLogicScript shop = Make<ShopLogicScript>("Shop");
        shop.coinAmount = Make<Text>("Coins");
        shop.musicSound = Make<AudioSource>("Music");
        shop.s1o = Label("s1o", "owned");
        shop.s2o = Label("s2o", "owned");
        shop.s3o = Label("s3o", "owned");
        shop.s4o = Label("s4o", "owned");
        shop.s5o = Label("s5o", "owned");
        // All the labels start shown; the tests expect only those of owned skins to stay shown.
        shop.s6o = Label("s6o", "owned");
    }

    static void AchievementScreen()
    {
        AchievementManager manager = Make<AchievementManager>("Achievements");
        manager.musicSound = Make<AudioSource>("Music");
        // The panels are named by the keys the tests pass to AchievementUnlocked; a met
        // achievement hides its panel.
        manager.ach1 = new GameObject("5 5");
        manager.ach2 = new GameObject("6");
        manager.ach3 = new GameObject("100Score");
        manager.ach4 = new GameObject("100");
        manager.ach5 = new GameObject("22");
    }
}
