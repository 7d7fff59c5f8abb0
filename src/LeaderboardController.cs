/*
 * Signs in to Google Play Games and shows one leaderboard, posting the local highscore first.
 * Start configures the platform and activates it as Social.Active. ShowTheLeaderboard signs in on
 * first use, then posts the score and shows the leaderboard. PostNewScore reports only a highscore
 * above the last confirmed one, and records it as saved only after the report succeeds.
 */
using UnityEngine;

public class LeaderboardController : MonoBehaviour
{
    private GameController gc;
	// Use this for initialization
	public void Start ()
    {
        gc = GetComponent<GameController>();
        IsLoggedIn = false;

        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.
            Builder().
            Build();
        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
        // Activate the Play Games platform. This will make it the default
        // implementation of Social.Active
        GooglePlayGames.PlayGamesPlatform.Activate();
	}

    public bool IsLoggedIn { get; private set; }

    public void ShowTheLeaderboard()
    {
        // IsLoggedIn is set only in the authenticate callback below, so the first call always goes
        // through sign-in.
        if(IsLoggedIn)
        {
            PostNewScore();
            print("create gpg leaderboard for: " + "LEADERBOARD_ID_PLACEHOLDER");
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
        }else
        {
            // Authentication is asynchronous, and the leaderboard opens from the callback only on
            // success.
            Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                    {
                        IsLoggedIn = true;
                        print("SUCCESSFULLY SIGNED IN TO GPG!!!");
                        PostNewScore();
                        gc.analytics.LogEvent("Leaderboard", "Show", "Show the leaderboard", gc.Settings.Highscore);
                        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
                    }
                    else
                    {
                        IsLoggedIn = false;
                        gc.analytics.LogEvent("Leaderboard", "Error", "Error showing the leaderboard");
                        print("ERROR SIGNING IN TO GPG!!!");
                    }
                });
        }
    }

    public void PostNewScore()
    {
        // Example: with LastSavedHS 40 and Highscore 55 the score is reported, and on success
        // LastSavedHS becomes 55, so later calls skip until the score rises. On failure
        // LastSavedHS stays 40 and the next call retries.
        if(IsLoggedIn && gc.Settings.LastSavedHS < gc.Settings.Highscore)
        {
            string leaderboardUID = "grp.boxjump.highscore";    
            leaderboardUID = "LEADERBOARD_ID_PLACEHOLDER";
            Social.ReportScore(gc.Settings.Highscore, leaderboardUID, (bool success) =>
                {
                    if (success)
                    {
                        print("new hs successfully posted!");
                        gc.Settings.LastSavedHS = gc.Settings.Highscore;
                        gc.Settings.Save();
                    }
                    else
                    {
                        print("posting new hs failed!!!");
                        gc.analytics.LogEvent("Leaderboard", "ErrorHS", "Error posting new HS");
                    }
                });
        }
    }

}
