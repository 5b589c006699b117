/*
 * Toggles game audio on or off with the attached button, saving the choice in PlayerPrefs and
 * restoring both volume and label on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOFF : MonoBehaviour
{
    Camera main;
    Button button;
    int flag;
    public Text buttonText;
    // Start is called before the first frame update
    void Start()
    {

        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(SoundToggle);
        main = Camera.main;

        // flag is stored as 0 or 1 and used directly as the listener volume. With no saved value
        // it defaults to 0, so sound starts off.
        flag = PlayerPrefs.GetInt(PlayerPrefsCons.SOUND, 0);


        AudioListener.volume = flag;
        if (flag == 1)
        {
            buttonText.text = "SOUND ON";
        }
        else
        {
            buttonText.text = "SOUND OFF";
        }
    }

    void SoundToggle()
    {

        if (flag == 1)

        {
            flag = 0;
            buttonText.text = "SOUND OFF";
        }
        else
        {
            flag = 1;
            buttonText.text = "SOUND ON";
        }

        AudioListener.volume = flag;
        PlayerPrefs.SetInt(PlayerPrefsCons.SOUND, flag);
    }
}
