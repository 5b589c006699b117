using UnityEngine;
using UnityEngine.UI;

public class CheckAchievements : MonoBehaviour {
  void Start() {
    // Needs a Button on this object; each click signs in, then opens achievements.
    gameObject.GetComponent<Button>().onClick.AddListener(delegate {
      Achievements();
    });
  }

  void SignIn() {
    Social.localUser.Authenticate((bool success) => {});
  }

  void Achievements() {
    SignIn();
    Social.ShowAchievementsUI();
  }
}
