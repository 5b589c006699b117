using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buy-now button of character select: buys the chosen character with the saved coins and selects
/// it. An owned character is selected as soon as its card is chosen.
/// </summary>
public class BuyThisCharacter : MonoBehaviour
{
    public int price;
    public int characterId;
    public Coins coins;

    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(Buy);
    }

    public void StartBuyThisCharacter()
    {
        if (PlayerPrefs.GetInt("character" + characterId, 0) == 1)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.CURRENT_CHARACTERID, characterId);
        }
    }

    /// <summary>
    /// Short of coins nothing changes; the chosen card has shown the not-enough-coins message.
    /// </summary>
    void Buy()
    {
        int totalCoins = PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS, 0);
        if (totalCoins >= price)
        {
            PlayerPrefs.SetInt(PlayerPrefsCons.TOTAL_COINS, totalCoins - price);
            PlayerPrefs.SetInt("character" + characterId, 1);
            PlayerPrefs.SetInt(PlayerPrefsCons.CURRENT_CHARACTERID, characterId);
            coins.Start();
            gameObject.SetActive(false);
        }
    }
}
