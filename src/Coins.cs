/*
 * Shows the saved coin total, or 0 when none is saved, in this object's Text component once at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    int coins;
    public void Start()
    {
        coins = PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS, 0);
        gameObject.GetComponent<Text>().text = ""+coins;
    }
}
