/*
 * Drives the character-selection screen through a purchase and then checks that the level scene
 * switches on the chosen character. The test seeds 150 coins with character 0 already owned. It
 * builds three cards that share one set of stat sliders, one buy button, one No button and one
 * focus point. It then clicks cards, buy and No in a fixed order, asserting saved prefs, the coin
 * label and which panels are active. Each step relies on prefs written by the steps before it, so
 * the order cannot change.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterTests : GameTest
{
    [Fact]
    public void J7_CardsSelectOwnedCharactersBuyOthersWithCoinsAndTheLevelTurnsOnTheChoice()
    {
        PlayerPrefs.SetInt(PlayerPrefsCons.TOTAL_COINS, 150);
        PlayerPrefs.SetInt("character0", 1);
        // The cards panel starts active and buyPanel inactive; a card click must swap them and No
        // must swap them back. The focus point sits at x = 10, so a selected card's movement
        // toward it can be measured.
        GameObject cards = Obj(), buyPanel = Obj(false), focus = Obj();
        focus.transform.position = new Vector3(10, 0, 0);
        Coins coins = Make<Coins>();
        coins.gameObject.AddComponent<Text>();
        // The buy button starts inactive; the asserts show that a card click turns it on and a
        // successful purchase turns it off again.
        BuyThisCharacter buy = Clickable<BuyThisCharacter>(active: false);
        buy.coins = coins;
        No no = Clickable<No>();
        no.disableObjects = new[] { buyPanel };
        no.enableObjects = new[] { cards };
        Slider area = Make<Slider>(), accuracy = Make<Slider>(), speed = Make<Slider>();
        GameObject message = Obj(false);
        // The three cards differ only in id and price and share everything else; stats 3, 4 and 5
        // let the accuracy slider be checked for 4.
        ChooseThisCharacter Card(int id, int price)
        {
            ChooseThisCharacter card = Clickable<ChooseThisCharacter>();
            card.moveRandomScript = card.gameObject.AddComponent<MoveRandomScript>();
            // Starting disabled lets the first-frame asserts show that only the owned card (id 0,
            // saved as "character0") switches its random motion on.
            card.moveRandomScript.enabled = false;
            (card.characterId, card.price, card.area, card.accuracy, card.speed) = (id, price, 3, 4, 5);
            (card.areaSlider, card.accuracySlider, card.speedSlider) = (area, accuracy, speed);
            (card.noScript, card.buyThisCharacter, card.buyNow, card.buyNowMessage) = (no, buy, buy.gameObject, message);
            card.animateToPos = focus.transform;
            card.disableGameObjects = new[] { cards };
            card.enableGameObjects = new[] { buyPanel };
            return card;
        }
        ChooseThisCharacter owned = Card(0, 0), cheap = Card(1, 100), dear = Card(2, 1000);
        Host.Frame(0.1f);
        Assert.True(owned.moveRandomScript.enabled);
        Assert.False(cheap.moveRandomScript.enabled);
        Assert.Equal("150", coins.GetComponent<Text>().text);

        Click(cheap);
        Assert.Equal(4, accuracy.value);
        Assert.True(buyPanel.activeSelf);
        Assert.False(cards.activeSelf);
        Assert.True(buy.gameObject.activeSelf);
        Assert.False(message.activeSelf);
        // After a second of 0.1 s frames, the selected card has passed x = 9 on its way to the
        // focus at 10, and the owned card's random motion has moved it off y = 0.
        Host.Run(1f, 0.1f);
        Assert.True(cheap.transform.position.x > 9);
        Assert.NotEqual(0, owned.transform.position.y);
        // Buying the 100-coin card with 150 coins leaves 50, marks character1 owned, makes it
        // current and hides the buy button.
        Click(buy);
        Assert.Equal(50, PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS));
        Assert.Equal(1, PlayerPrefs.GetInt("character1"));
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));
        Assert.Equal("50", coins.GetComponent<Text>().text);
        Assert.False(buy.gameObject.activeSelf);

        Click(no);
        Assert.True(cards.activeSelf);
        Assert.False(buyPanel.activeSelf);
        Host.Run(1f, 0.1f);
        Assert.True(cheap.transform.position.x < 1);

        // The 1000-coin card costs more than the 50 left, so the message appears, and the buy
        // click must leave coins, ownership and the current id unchanged.
        Click(dear);
        Assert.True(message.activeSelf);
        Host.Frame(0.1f);
        Click(buy);
        Assert.Equal(50, PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS));
        Assert.Equal(0, PlayerPrefs.GetInt("character2"));
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));

        Click(owned);
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));
        Click(cheap);
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));

        // In the level scene, only the entry of characters at the saved current id (1) is expected
        // to become active.
        Application.LoadLevel(Scenes.LEVEL);
        Global global = Make<Global>();
        global.characters = new[] { Obj(false), Obj(false) };
        Host.Frame(0.1f);
        Assert.False(global.characters[0].activeSelf);
        Assert.True(global.characters[1].activeSelf);
    }
}
