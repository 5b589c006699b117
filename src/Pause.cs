/*
 * Pauses and resumes the game, with the attached button, closeMenu and the Escape or Q keys all
 * calling one toggle. Pausing saves score and coins from the CharacterLife on the object tagged
 * "body" to PlayerPrefs and sets time scale to 0. Resuming sets it back to 1 and deactivates every
 * object in disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
    private Button button;
    public Button closeMenu;
    public GameObject menu;
    public GameObject[] disable;
    private bool flag;

    // Start is called before the first frame update
    void Start()
    {
        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(ToggleMenu);
        closeMenu.onClick.AddListener(ToggleMenu);

    }

    void Update()
    {
        // Update keeps running at time scale 0, so these keys also resume the game.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Q))
        {
            ToggleMenu();
        }
    }

    void ToggleMenu()
    {
        if (flag)
        {
            flag = false;
            Time.timeScale = 1;
            Disable();
        }
        else
        {
            GameObject body = GameObject.FindWithTag("body");

            if (body != null)
            {
                CharacterLife c = body.GetComponent<CharacterLife>();

                if (c != null)
                {
                    PlayerPrefs.SetInt(PlayerPrefsCons.LASTSCORE, c.hitScore);
                    PlayerPrefs.SetInt(PlayerPrefsCons.TOTAL_COINS, c.totalCoins);
                }
            }

            flag = true;
            Time.timeScale = 0;
        }

        menu.SetActive(flag);
        print("Check");

    }

    void Disable()
    {
        for (int i = 0; i < disable.Length; i++)
        {
            disable[i].SetActive(false);
        }
    }
}
