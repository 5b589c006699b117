/*
 * Restores normal game speed and sets the volume from the saved sound flag, which leaves it muted
 * when nothing is saved.
 */
using UnityEngine;

public class CheckSound : MonoBehaviour
{

    void Start()
    {
        Time.timeScale = 1;
        AudioListener.volume = PlayerPrefs.GetInt(PlayerPrefsCons.SOUND,0);
    }

    
}
