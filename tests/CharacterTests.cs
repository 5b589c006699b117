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
        GameObject cards = Obj(), buyPanel = Obj(false), focus = Obj();
        focus.transform.position = new Vector3(10, 0, 0);
        Coins coins = Make<Coins>();
        coins.gameObject.AddComponent<Text>();
        BuyThisCharacter buy = Make<BuyThisCharacter>(active: false);
        buy.gameObject.AddComponent<Button>();
        buy.coins = coins;
        No no = Make<No>();
        no.gameObject.AddComponent<Button>();
        no.disableObjects = new[] { buyPanel };
        no.enableObjects = new[] { cards };
        Slider area = Make<Slider>(), accuracy = Make<Slider>(), speed = Make<Slider>();
        GameObject message = Obj(false);
        ChooseThisCharacter Card(int id, int price)
        {
            ChooseThisCharacter card = Make<ChooseThisCharacter>();
            card.gameObject.AddComponent<Button>();
            card.moveRandomScript = card.gameObject.AddComponent<MoveRandomScript>();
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

        cheap.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(4, accuracy.value);
        Assert.True(buyPanel.activeSelf);
        Assert.False(cards.activeSelf);
        Assert.True(buy.gameObject.activeSelf);
        Assert.False(message.activeSelf);
        Host.Run(1f, 0.1f);
        Assert.True(cheap.transform.position.x > 9);
        Assert.NotEqual(0, owned.transform.position.y);
        buy.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(50, PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS));
        Assert.Equal(1, PlayerPrefs.GetInt("character1"));
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));
        Assert.Equal("50", coins.GetComponent<Text>().text);
        Assert.False(buy.gameObject.activeSelf);

        no.GetComponent<Button>().onClick.Invoke();
        Assert.True(cards.activeSelf);
        Assert.False(buyPanel.activeSelf);
        Host.Run(1f, 0.1f);
        Assert.True(cheap.transform.position.x < 1);

        dear.GetComponent<Button>().onClick.Invoke();
        Assert.True(message.activeSelf);
        Host.Frame(0.1f);
        buy.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(50, PlayerPrefs.GetInt(PlayerPrefsCons.TOTAL_COINS));
        Assert.Equal(0, PlayerPrefs.GetInt("character2"));
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));

        owned.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));
        cheap.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefsCons.CURRENT_CHARACTERID));

        Application.LoadLevel(Scenes.LEVEL);
        Global global = Make<Global>();
        global.characters = new[] { Obj(false), Obj(false) };
        Host.Frame(0.1f);
        Assert.False(global.characters[0].activeSelf);
        Assert.True(global.characters[1].activeSelf);
    }
}
