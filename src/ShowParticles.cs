using UnityEngine;

public class ShowParticles : MonoBehaviour
{
    public GameObject ribbons;
    public GameObject master;
    // Start is called before the first frame update
    void Start()
    {
        // Restores normal time, because Invoke runs on scaled time and would never fire at 0.
        Time.timeScale = 1;
        ribbons.SetActive(true);
        Invoke("stopRibbon", 3);
    }

    void stopRibbon()
    {
        ribbons.SetActive(false);
        master.SetActive(false);
    }
}
