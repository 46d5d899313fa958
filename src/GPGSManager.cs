/*
 * Signs in to Google Play Games and keeps one persistent instance across scenes for cloud saves,
 * the leaderboard and achievements. SaveCloud and LoadCloud open the same named snapshot and set
 * isSaving. SavedGameOpened reads that flag to either commit SaveAndLoad's save string or read the
 * bytes back. SavedGameLoaded then hands the bytes to SaveAndLoad and loads scene 0. isLogin, set
 * only by the LoginGPGS callback, gates most calls: display calls retry sign-in when it is false,
 * while saves, loads and achievements do nothing.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using System;
using System.Text;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;


public class GPGSManager : MonoBehaviour
{
    SaveAndLoad saveAndLoadManager;

    /// <summary>
    /// Name of the single snapshot that both saving and loading open.
    /// </summary>
    const string NEW_SAVE_NAME = "FishingGameSave";

    const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

    static GPGSManager instance;

    public bool isLogin;

    long score;

    /// <summary>
    /// Chooses the branch in SavedGameOpened; whichever of SaveCloud or LoadCloud ran last before
    /// the callback decides it.
    /// </summary>
    bool isSaving;

    /// <summary>
    /// Time.realtimeSinceStartup at the last cloud save; what was played since is added to the
    /// snapshot's played time.
    /// </summary>
    float playedTimeSaved;

    public static GPGSManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // The first instance survives scene loads, and later copies destroy their own object.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        PlayGamesClientConfiguration config =
            new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();

        // Saved-game support is switched on before the platform is activated as Social.Active.
        PlayGamesPlatform.InitializeInstance(config);

        PlayGamesPlatform.Activate();

        // Needs an object named SaveAndLoadManager with a SaveAndLoad component, whose save string
        // is what goes to the cloud.
        saveAndLoadManager = GameObject.Find("SaveAndLoadManager").GetComponent<SaveAndLoad>();
    }

    void Start()
    {
        LoginGPGS();
    }

    public void SaveCloud()
    {
        if (isLogin)
        {
            // The player signed in earlier but is no longer authenticated, so sign-in is retried
            // and nothing is saved this time.
            if (Social.localUser.authenticated)
            {
                isSaving = true;
                // Conflicting cloud copies are resolved by keeping the one with the longest played
                // time; the result arrives in SavedGameOpened.
                PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(NEW_SAVE_NAME, DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
            }
            else
            {
                LoginGPGS();

                Debug.Log("cloud error, save locally");
            }
        }
    }

    public void LoadCloud()
    {
        if (isLogin && Social.localUser.authenticated)
        {
            isSaving = false;
            PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(NEW_SAVE_NAME, DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
        }
    }


    #region TEST

    public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            if (isSaving)
            {
                // The save string is stored as ASCII bytes, and SavedGameLoaded decodes it the
                // same way.
                byte[] saveData = Encoding.ASCII.GetBytes(saveAndLoadManager.GetSaveString());

                SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
                // The played time written here is what UseLongestPlaytime compares when copies
                // conflict.
                builder = builder
                    .WithUpdatedPlayedTime(game.TotalTimePlayed + TimeSpan.FromSeconds(Time.realtimeSinceStartup - playedTimeSaved))
                    .WithUpdatedDescription("Saved Game at " + System.DateTime.Now);
                playedTimeSaved = Time.realtimeSinceStartup;

                SavedGameMetadataUpdate updatedMetadata = builder.Build();

                PlayGamesPlatform.Instance.SavedGame.CommitUpdate(game, updatedMetadata, saveData, SavedGameWritten);
            }
            else
            {
                // On the loading path, the snapshot's bytes go to SavedGameLoaded.
                PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, SavedGameLoaded);
            }
        }
        else
        {
            Debug.Log("Error");
        }
    }

    public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // The decoded string is passed to SaveAndLoad.LoadFromString before scene 0 is loaded.
            saveAndLoadManager.LoadFromString(Encoding.ASCII.GetString(data));

            SceneManager.LoadScene(0);

        }
        else
        {
            // Handle error
            Debug.Log("Error reading game");
        }
    }

    public void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        // Success needs no further action; only failures are logged.
        if (status == SavedGameRequestStatus.Success)
        {

        }
        else
        {
            // Handle error
            Debug.Log("Error Writing game");
        }
    }

    public void ShowSelectUI()
    {
        // Shows up to five saves and lets the player delete them, but not create a new one.
        uint maxNumToDisplay = 5;
        bool allowCreateNew = false;
        bool allowDelete = true;

        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
        savedGameClient.ShowSelectSavedGameUI("Select saved game",
            maxNumToDisplay, allowCreateNew, allowDelete, OnSavedGameSelected);
    }

    public void OnSavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
    {
        if (status == SelectUIStatus.SavedGameSelected)
        {
            // Any pick triggers LoadCloud, which opens the snapshot named NEW_SAVE_NAME;
            // cancelling does nothing.
            LoadCloud();
        }
        else
        {
            // Do nothing
        }
    }



    #endregion

    public void LoginGPGS()
    {
        // Authentication finishes asynchronously, so isLogin is only correct after this callback
        // runs.
        Social.Active.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                isLogin = true;

                // After a save error, or before the first tutorial is done, the player is offered
                // a cloud save to restore. The error flag is then cleared so the offer is shown
                // once.
                if (SaveAndLoad.errorOccur || !DataManager.Instance.firstTutorialEnd)
                {
                    ShowSelectUI();
                    SaveAndLoad.errorOccur = false;
                }
            }
            else
            {
                isLogin = false;

                Debug.Log("Login Fail");
            }
        });
    }

    public void PostRankScoreToLeaderBoard()
    {
        if (isLogin)
        {
            // Reports DataManager.bestScore and opens this leaderboard's UI only when the report
            // succeeds.
            score = DataManager.Instance.bestScore;

            Social.ReportScore(score, LEADERBOARD_ID, (bool success) => {

                if (success)
                {
                    // 성공
                    ShowSpecificLeaderBoard();
                }
                Debug.Log("asd");

            });
        }
        else
        {
            // When not signed in, only a sign-in attempt is made, and the score is not queued.
            LoginGPGS();
        }
    }

    public void ShowSpecificLeaderBoard()
    {
        if (isLogin)
        {
            // Opens the board for LEADERBOARD_ID directly, while ShowAllLeaderBoard opens the
            // general leaderboard UI.
            PlayGamesPlatform.Instance.ShowLeaderboardUI(LEADERBOARD_ID);
        }
        else
        {
            LoginGPGS();
        }
    }

    public void ShowAllLeaderBoard()
    {
        if (isLogin)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            LoginGPGS();
        }
    }
    public void UnlockAchievement(string achievementName, int getDiamondNum, int achievementNum)
    {
        if (isLogin)
        {
            // Reporting 100% progress unlocks the achievement in one step.
            Social.ReportProgress(achievementName, 100.0, (bool success) =>
            {
                if (success)
                {
                    // Rewards are granted only on success: the achievement is marked in
                    // achievementSuccess, gems are added, and the achievements UI opens.
                    DataManager.Instance.achievementSuccess[achievementNum] = true;

                    DataManager.Instance.currentDiamond += getDiamondNum;

                    SoundManager.Instance.GetGoldSound();

                    ShowAchievement();

                    // Refreshes the gold and gem labels of whichever manager the current scene
                    // has, checking GameManager first; SendMessage reaches FishFarmManager's
                    // private ResetGold.
                    if(GameObject.Find("GameManager") != null)
                    {
                        GameObject.Find("GameManager").SendMessage("ResetGoldAndGem");
                    }
                    else if(GameObject.Find("FishFarmManager") != null)
                    {
                        GameObject.Find("FishFarmManager").SendMessage("ResetGold");
                    }
                    
                }
            });
        }
    }

    public void ShowAchievement()
    {
        if (isLogin)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            LoginGPGS();
        }
    }
}
