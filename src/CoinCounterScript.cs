using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CoinCounterScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance. Coins reach the counter through this.
    /// </summary>
    public static CoinCounterScript instance;
    public Text coinText;
    public int curCoins;

    private void Awake()
    {
       
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        updateCoin();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void IncreaseCoins(int x)
    {
        // Adds to the saved total rather than to curCoins, so the count survives scene loads. For
        // example, a saved 7 plus 1 stores 8.
        curCoins = PlayerPrefs.GetInt("coinCount", curCoins) + x;
        PlayerPrefs.SetInt("coinCount", curCoins);

        updateCoin();
    }

    public void updateCoin()
    {
        coinText.text = $"{PlayerPrefs.GetInt("coinCount", 0)}";
    }
}
