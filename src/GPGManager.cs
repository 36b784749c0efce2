using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GPGManager : MonoBehaviour
{
    public Text msg;
    public int score;
    static int map4HS;
    string leaderboardID = "YOUR_LEADERBOARD_ID";

    /// <summary>
    /// Awake runs before Start, so the Login and ReportScore calls in Start already go through Play
    /// Games.
    /// </summary>
    void Awake()
    {
        //Activate the Play Games platform. This will make it the default
        //implementation of Social.Active
        PlayGamesPlatform.Activate();
    }

    void Start()
    {
        ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");

        // map4HS is private and never assigned, so it is always 0 here.
        score = ZPlayerPrefs.GetInt("Heli4", map4HS, true);

        //Login to Google Play Games at the very beginning of the game.
        if (SceneManager.GetActiveScene().name == "StartWarning")
        {
            Login();
        }

        // Scene names must match exactly. Only these two scenes post the score, using the value
        // read above.
        if (SceneManager.GetActiveScene().name == "Cutscene" || SceneManager.GetActiveScene().name == "Ending")
        {
            ReportScore();
        }
    }

    public void Login()
    {
        if (Social.localUser.authenticated)
        {
            return;
        }
        {
            //Use the Social class to sign in the user.
            //Result is a bool in the callback function, to indicate
            //if the user successfully authenticated or not.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    msg.text = "Logged in!";
                }
                else
                {
                    msg.text = "Login failed!";
                }
            });
        }
    }

    public void ShowLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
    }

    public void ReportScore()
    {
        Social.ReportScore(score, leaderboardID, (bool success) =>
        {
            if (success)
            {
                msg.text = "Scores updated!";
            }
            else
            {
                msg.text = "Scores failed to update!";
            }
        });
    }

    public void ShowLeaderboardDelay()
    {
        // Invoke finds the method by its name string, so renaming ShowLeaderboard breaks this
        // silently. The 0.5 s delay counts scaled time, so it never fires while Time.timeScale is
        // 0.
        Invoke("ShowLeaderboard", 0.5f);
    }

}
