/*
 * Counts the slider down from 15 to 0, one step per second, then deactivates the object; each
 * enable resets the value and restarts the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftSlider : MonoBehaviour {
    int value = 15;
    Slider slider;
    public void OnEnable(){
        value = 15;
        slider = gameObject.GetComponent<Slider>();
        Invoke("ReduceTime", 1f);
    }

    void ReduceTime() {
        value = value - 1;
        slider.value = value;
        print(value);
        if (value == 0) {
            gameObject.SetActive(false);
        }else{
            Invoke("ReduceTime", 1f);
        }
    }

}
