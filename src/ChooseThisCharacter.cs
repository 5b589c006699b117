/*
 * Turns a character object into a selectable button. A click fills the three stat sliders, gives
 * its price and id to the shared BuyThisCharacter, and swaps which panels are shown. It also
 * registers itself with No so the cancel button can send it back, and sets shouldMove. FixedUpdate
 * then eases the object toward animateToPos, or back to its starting position once MoveBack clears
 * the flag. Whether the buy button and the shortfall message appear depends on saved coins and the
 * saved "character" + id flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseThisCharacter : MonoBehaviour
{
    public GameObject[] disableGameObjects;
    public GameObject[] enableGameObjects;
    public MoveRandomScript moveRandomScript;
    public No noScript;
    public BuyThisCharacter buyThisCharacter;
    public Transform animateToPos;
    Vector3 initialPos;
    public int characterId;
    public string IAP_ID;
    public int price;
    public int area;
    public int accuracy;
    public int speed;
    public Slider areaSlider;
    public Slider accuracySlider;
    public Slider speedSlider;
    bool shouldMove;
    public GameObject buyNow;
    public GameObject buyNowMessage;

    private void Start()
    {
        // Only the currently selected character gets its idle random motion; with nothing saved,
        // the character whose id is 0 matches.
        if (PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID, 0) == characterId)
        {
            moveRandomScript.enabled = true;
        }
        // Captured once so that MoveBack has a position to ease back to.
        initialPos = gameObject.transform.position;
        gameObject.GetComponent<Button>().onClick.AddListener(performAction);
    }

    private void performAction()
    {

        areaSlider.value = area;
        accuracySlider.value = accuracy;
        speedSlider.value = speed;
        // Stored on the shared BuyThisCharacter before StartBuyThisCharacter is called below.
        buyThisCharacter.price = price;
        buyThisCharacter.characterId = characterId;

        for (int i = 0; i<disableGameObjects.Length;i++)
        {
            disableGameObjects[i].SetActive(false);
        }

        for (int i = 0;i<enableGameObjects.Length;i++){
            enableGameObjects[i].SetActive(true);
        }
        shouldMove = true;
        noScript.SetChooseCharacterScript(this);
        buyThisCharacter.StartBuyThisCharacter();

        // This only turns the message on; when the character's flag is 1 the else branch below
        // hides it again, so it stays visible only for an unowned character the player can't
        // afford.
        if (PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS, 0) < price)
        {
            buyNowMessage.SetActive(true);
        }
        if(PlayerPrefs.GetInt("character" + characterId, 0)!=1) {
            buyNow.SetActive(true);
        } else{
            buyNowMessage.SetActive(false);
            buyNow.SetActive(false);

        }

    }

    private void FixedUpdate()
    {
        if (shouldMove) { 
            // A factor of deltaTime*10 closes a fixed share of the remaining gap each step, e.g.
            // 0.2 of it at a 0.02 s step, so the motion slows as it nears the target.
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, animateToPos.position, Time.deltaTime * 10f );
        }
        else{
             gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, initialPos, Time.deltaTime * 10f );

        }
    }

    /// <summary>
    /// Called from No when the player cancels; from then on FixedUpdate eases the object back to
    /// initialPos.
    /// </summary>
    public void MoveBack(){
        shouldMove = false;
    }

}
