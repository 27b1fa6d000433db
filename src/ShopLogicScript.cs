using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the sloth shop. Coins are read from PlayerPrefs "coinCount" into the coin field at Start.
/// Each buy method either selects a sloth that is already owned or spends coins to unlock it. A
/// purchase persists three things: the reduced coin total, the "slothNo" ownership flag and the
/// label that marks the sloth as owned. Selections go into the static slothnum, which BirdScript
/// reads when the game scene starts. Owned labels are hidden at Start for any sloth whose flag is
/// not 1.
/// </summary>
public class ShopLogicScript : MonoBehaviour
{
    public Text coinAmount;
    /// <summary>
    /// Static, so it lasts across scene loads for the session but is not saved to PlayerPrefs.
    /// Index 0 is the default sloth, and 1 to 5 match buySlothTwo to buySlothSix.
    /// </summary>
    public static int slothnum;
    public AudioSource musicSound;
    /// <summary>
    /// A cached balance. Purchases subtract from it and write it back, so the balance changes
    /// between Start and a purchase are not seen here.
    /// </summary>
    public int coin;
    public Text s1o;
    public Text s2o;
    public Text s3o;
    public Text s4o;
    public Text s5o;
    public Text s6o;

    // Start is called before the first frame update
    void Start()
    {


        updateGoldText();

        // A missing key reads as 0, so sloths that have never been bought have their label hidden.
        if (PlayerPrefs.GetInt("sloth2o") != 1)
        {

            s2o.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("sloth3o") != 1)
        {

            s3o.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("sloth4o") != 1)
        {

            s4o.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("sloth5o") != 1)
        {

            s5o.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt("sloth6o") != 1)
        {
            s6o.gameObject.SetActive(false);
        }




        coin = PlayerPrefs.GetInt("coinCount", 0);


    }

    // Update is called once per frame
    void Update()
    {



    }


    public void normalSloth()
    {
        slothnum = 0;
    }

    public void thSloth()
    {

        // This sets index 1 without reading the "sloth2o" flag.
        slothnum = 1;
    }


    public void gotoMainMenu()
    {
        SceneManager.LoadScene("TitleScreen");
    }

    public void updateGoldText()
    {
        // This reads PlayerPrefs rather than the coin field. After a purchase it shows the value
        // just written.
        coinAmount.text = $"{PlayerPrefs.GetInt("coinCount", 0)}";
    }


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


    public void buySlothTwo()
    {


        // A sloth that is already owned is only selected and costs nothing. Otherwise 20 coins are
        // needed. For example, 35 coins buys it and leaves 15, which is saved, and the sloth is
        // marked owned, selected and labelled.
        if (this.coin >= 20 || (PlayerPrefs.GetInt("sloth2o")) == 1)
        {

            if ((PlayerPrefs.GetInt("sloth2o")) == 1)
            {
                slothnum = 1;

            }
            else
            {
                this.coin -= 20;
                PlayerPrefs.SetInt("coinCount", this.coin);

                PlayerPrefs.SetInt("sloth2o", 1);
                slothnum = 1;
                updateGoldText();
                s2o.gameObject.SetActive(true);
            }
        }
    }


    public void buySlothThree()
    {


        // Same flow as buySlothTwo, at 30 coins for index 2 and flag "sloth3o".
        if (this.coin >= 30 || (PlayerPrefs.GetInt("sloth3o")) == 1)
        {

            if ((PlayerPrefs.GetInt("sloth3o")) == 1)
            {
                slothnum = 2;

            }
            else
            {
                this.coin -= 30;
                PlayerPrefs.SetInt("coinCount", this.coin);

                PlayerPrefs.SetInt("sloth3o", 1);

                slothnum = 2;
                updateGoldText();
                s3o.gameObject.SetActive(true);
            }
        }

    }

    public void buySlothFour()
    {


        // Same flow, at 40 coins for index 3 and flag "sloth4o".
        if (this.coin >= 40 || (PlayerPrefs.GetInt("sloth4o")) == 1)
        {

            if ((PlayerPrefs.GetInt("sloth4o")) == 1)
            {
                slothnum = 3;
            }
            else
            {
                this.coin -= 40;
                PlayerPrefs.SetInt("coinCount", this.coin);

                PlayerPrefs.SetInt("sloth4o", 1);

                slothnum = 3;
                updateGoldText();
                s4o.gameObject.SetActive(true);
            }
        }
    }

    public void buySlothFive()
    {


        // Same flow, at 50 coins for index 4 and flag "sloth5o".
        if (this.coin >= 50 || (PlayerPrefs.GetInt("sloth5o")) == 1)
        {

            if ((PlayerPrefs.GetInt("sloth5o")) == 1)
            {
                slothnum = 4;

            }
            else
            {
                this.coin -= 50;
                PlayerPrefs.SetInt("coinCount", this.coin);

                PlayerPrefs.SetInt("sloth5o", 1);

                slothnum = 4;
                updateGoldText();
                s5o.gameObject.SetActive(true);
            }
        }
    }

    public void buySlothSix()
    {


        // Same flow, at 100 coins for index 5 and flag "sloth6o". Owning all five flagged sloths
        // meets achievement "6".
        if (this.coin >= 100 || (PlayerPrefs.GetInt("sloth6o")) == 1)
        {

            if ((PlayerPrefs.GetInt("sloth6o")) == 1)
            {
                slothnum = 5;

            }
            else
            {
                this.coin -= 100;
                PlayerPrefs.SetInt("coinCount", this.coin);

                PlayerPrefs.SetInt("sloth6o", 1);

                slothnum = 5;
                updateGoldText();
                s6o.gameObject.SetActive(true);
            }
        }

    }


}
