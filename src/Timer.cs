/*
 * Counts down from 15 seconds on a text label, one tick per Invoke, and deactivates its object at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    int time = 15;
    public Text text;

    
    
    public void StartTimer()
    {

        time = 15;
        text.text = time + "s";
        // Cancelling first keeps a restart from running two countdowns at once.
        CancelInvoke("updateTime");
        Invoke("updateTime", 1);
    }

    void updateTime()
    {
        time--;
        text.text = time + "s";
        if (time == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Invoke("updateTime", 1);
        }
    }
}
