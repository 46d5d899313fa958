/*
 * Drives the rewarded-video dialogs. Start fills their labels in Korean, or in English for any
 * other system language. The show methods play the "rewardedVideo" placement, or open the error
 * dialog when it is not ready. A finished gem ad closes the confirm dialog, opens the success
 * dialog, adds 2 gems, starts a 120-second cooldown and refreshes the currency display. A finished
 * multiple ad tells GameManager to run SuccessSellFishByAd. Skipped and failed results are only
 * logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAdHelper : MonoBehaviour {

    public GameObject adErrorDialog;
    public GameObject adSuccessDialog;
    public GameObject confirmWatchAd;

    public Text reallyWatchAdsText;
    public Text yesWatchText;
    public Text noWatchText;
    public Text getGemByAdText;
    public Text confirmGemByAdText;
    public Text failWatchText;
    public Text confirmFailWatchText;

    void Start()
    {
        if(Application.systemLanguage == SystemLanguage.Korean)
        {
            reallyWatchAdsText.text = "광고를 보시면 무료로 보석 2개를 획득할 수 있습니다. 시청하시겠습니까?";
            yesWatchText.text = "네";
            noWatchText.text = "아니오";
            getGemByAdText.text = "보석 2개를 성공적으로 획득했습니다!\n축하합니다";
            confirmGemByAdText.text = "확인";
            failWatchText.text = "하루에 너무 많은 영상을 시청했거나, 에러로 인해 영상이 실행되지 않았습니다.\n시간이 지난 후 다시 시도해보시길 바랍니다.";
            confirmFailWatchText.text = "확인";
        }
        else
        {
            reallyWatchAdsText.text = "You can earn 2 free gems if you watch the advertisement. Will you watch it?";
            yesWatchText.text = "Yes";
            noWatchText.text = "No";
            getGemByAdText.text = "Congratulations\nyou have successfully earned 2 gems!";
            confirmGemByAdText.text = "OK";
            failWatchText.text = "You have watched too many advertisement on a day or is not playable due to an error. Try again after some time has passed.";
            confirmFailWatchText.text = "OK";
        }
    }

    public void OpenConfirmWatchDialog()
    {
        SoundManager.Instance.ClickSound();
        confirmWatchAd.SetActive(true);
    }

    public void CloseConfirmWatchDialog()
    {
        SoundManager.Instance.ClickSound();
        confirmWatchAd.SetActive(false);
    }

    public void ShowRewardedGemAd()
    {
        // When the placement is not ready, nothing is shown and no result callback will run, so
        // the error dialog is the only feedback.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowGemResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            adErrorDialog.SetActive(true);
        }
    }

    public void ShowRewardedMultipleAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowMultiResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            adErrorDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the default placement with no result callback, so nothing is granted; when no ad is
    /// ready the call does nothing.
    /// </summary>
    public static void ShowAd()
    {
        if (Advertisement.IsReady())
            Advertisement.Show();
    }

    void HandleShowGemResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                confirmWatchAd.SetActive(false);
                adSuccessDialog.SetActive(true);
                SoundManager.Instance.GetGoldSound();
                DataManager.Instance.currentDiamond += 2;
                // Cooldown in seconds, counted down by the timer on the MovieImage object.
                DataManager.Instance.movieRestTime = 120;
                // The stamp is saved before the timer restarts, so the elapsed-time check in
                // SetMovieTimer measures from this moment and subtracts nearly nothing. If
                // SetMovieTimer ran against an older stamp, the time since that stamp would be
                // taken off the new 120 seconds.
                GameObject.Find("MovieImage").SendMessage("SaveTimeData");
                GameObject.Find("MovieImage").SendMessage("SetMovieTimer");

                // Only one manager is refreshed. GameManager takes priority and gets
                // ResetGoldAndGem; otherwise FishFarmManager gets ResetGold. If neither exists,
                // the display is not refreshed.
                if (GameObject.Find("GameManager") != null)
                {
                    GameObject.Find("GameManager").SendMessage("ResetGoldAndGem");
                }
                else if (GameObject.Find("FishFarmManager") != null)
                {
                    GameObject.Find("FishFarmManager").SendMessage("ResetGold");
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void HandleShowMultiResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Expects an object named GameManager in the scene; the reward is sent only when
                // the ad ran to the end.
                GameObject.Find("GameManager").SendMessage("SuccessSellFishByAd");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void CloseErrorDialog()
    {
        SoundManager.Instance.ClickSound();

        adErrorDialog.SetActive(false);
    }

    public void CloseGetGemDialog()
    {
        SoundManager.Instance.ClickSound();

        adSuccessDialog.SetActive(false);
    }
}
