using UnityEngine;
using UnityEngine.UI;

public class CheckAchievements : MonoBehaviour {
  void Start() {
    // Needs a Button on this object; each click signs in, then opens achievements.
    gameObject.GetComponent<Button>().onClick.AddListener(delegate {
      Achievements();
    });
  }

  // Sign-in answers later, so what needs it runs in its callback.
  void SignIn(System.Action signedIn) {
    Social.localUser.Authenticate((bool success) => {
      if (success)
        signedIn();
    });
  }

  void Achievements() {
    SignIn(Social.ShowAchievementsUI);
  }
}
