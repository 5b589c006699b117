using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reports the stored best score to the platform and opens its leaderboard; the button blinks once
/// after a flag asks the player to check it.
/// </summary>
public class CheckLeaderBoard : MonoBehaviour {
    string leaderBoardId = LeaderBoard.GOOGLE_PLAY;

    private Button button;
    private int score;
    private Animator animator;
    public GameObject unableToLogin;
    public GameObject errrorGettingLeaderBoard;

    void Start () {
        animator = GetComponent<Animator>();
        // The blink flag is consumed on first read, so the highlight shows only on the next visit
        // to this screen.
        if (PlayerPrefs.GetInt(PlayerPrefsCons.CHECK_LEADERBOARD, 0) == 1) {
            animator.SetBool("blink", true);
            PlayerPrefs.SetInt(PlayerPrefsCons.CHECK_LEADERBOARD, 0);
        }

        score = PlayerPrefs.GetInt(PlayerPrefsCons.HIGHESTSCORE, 0);
        button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(() => {
            OpenLeaderBoard();
        });
        // Reports silently at start only when an earlier sign-in succeeded; the result is ignored.
        if (PlayerPrefs.GetInt(PlayerPrefsCons.LOGGED_IN, 0) == 1) {
            Social.ReportScore(score, leaderBoardId, success => {
                });
        }
    }

    private void SignIn(System.Action signedIn) {
        // Sign-in is asynchronous, so the LOGGED_IN flag and the error panel update after the
        // callback, not before the next line runs, and what needs sign-in runs in it.
        Social.localUser.Authenticate(success => {
            if (success) {
                PlayerPrefs.SetInt(PlayerPrefsCons.LOGGED_IN, 1);
                unableToLogin.SetActive(false);
                signedIn();
            } else {
                PlayerPrefs.SetInt(PlayerPrefsCons.LOGGED_IN, 0);
                unableToLogin.SetActive(true);
            }
            });
    }

    private void OpenLeaderBoard() {
        animator.SetBool("blink", false);
        // This report is sent once sign-in succeeds; the leaderboard opens only if the report
        // succeeds.
        SignIn(() => Social.ReportScore(score, leaderBoardId, success => {
            if (success) {
                PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderBoardId);
            }
            }));
    }
}
