/*
 * Runs the options and quit-dialog UI. It pauses and restores Time.timeScale around the panels,
 * applies the saved music and SFX flags to button sprites, labels and SoundManager volumes, and
 * localizes dialog text for Korean or other system languages. It also offers a store-install
 * reward: after the store page opens, an Android package check runs twice and grants 10 diamonds
 * once, recorded by DataManager.slimePanel. Quitting saves through SaveAndLoad, with different
 * save steps depending on the active scene's build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OptionController : MonoBehaviour
{
    public GameObject mainOption;
    public GameObject ingameOption;

    public Image main_musicButton;
    public Text main_musicText;
    public Image main_SFXButton;
    public Text main_SFXText;
    public Image ingame_musicButton;
    public Text ingame_musicText;
    public Image ingame_SFXButton;
    public Text ingame_SFXText;

    public Sprite onImage;
    public Sprite offImage;

    public GameObject quitDialog;
    

    public GameObject slimeGemTag;
    public GameObject reallySlimeDownloadPanel;
    public GameObject successToAchieveSlimeGem;


    public Text option_achieveGemBySlimeText;
    public Text option_achieveGemBySlimeConfirmText;

    public Text option_reallyInstallSlimeText;
    public Text option_yesInstallText;
    public Text option_noInstallText;
    public Text option_reallyQuitText;
    public Text option_yesQuitText;
    public Text option_noQuitText;

    public Image slimeImage;

    public Sprite kr_slimeImage;
    public Sprite en_slimeImage;

        /// <summary>
        /// The time scale in effect when an options panel opened, restored by the close, resume and
        /// MainOptionClose handlers.
        /// </summary>
        private float currentTimeScale = 1.0f;
        /// <summary>
        /// Kept apart from currentTimeScale so the quit dialog and the options panels each restore
        /// their own saved value.
        /// </summary>
        private float quitTimeScale = 1.0f;

    /// <summary>
    /// Escape opens this dialog unless a booster is active. It pauses the game only while one is
    /// running.
    /// </summary>
    void OpenQuitDialog()
    {
        if(GameManager.booster)
        return;
        SoundManager.Instance.ClickSound();
        // The time scale is saved only when the dialog is closed. A second Escape press therefore
        // cannot overwrite the saved scale with the 0 set by the first.
        if (!quitDialog.activeSelf)
        quitTimeScale = Time.timeScale;
        quitDialog.SetActive(true);
        if (GameManager.gameStart)
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        SoundManager.Instance.ClickSound();
        quitDialog.SetActive(false);
        Time.timeScale = quitTimeScale;
    }

    public void QuitGame()
    {
        // Scene index 1 saves the fever timer data before saving. Any other scene first adds the
        // fish-farm gold through SaveAndLoad.
        if (SceneManager.GetActiveScene().buildIndex == 1) {        
                GameObject.Find("FeverButton").SendMessage("SaveTimeDataForFever");
                SaveAndLoad.Instance.Save();
                Application.Quit();
            }
            else {
                SaveAndLoad.Instance.AddFishFarmGold();
                SaveAndLoad.Instance.Save();
                Application.Quit();     
        }

        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OpenQuitDialog();
        }
    }

    void Start()
    {
        InitialSound();

        // Hides the reward tag once the install reward has been claimed.
        if (DataManager.Instance.slimePanel)
        {
            slimeGemTag.SetActive(false);
        }
        // Only Korean gets the Korean strings and sprite; every other system language gets
        // English.
        if(Application.systemLanguage == SystemLanguage.Korean)
        {
            option_achieveGemBySlimeText.text = "보석 10개를 성공적으로 획득했습니다!\n축하합니다";
            option_achieveGemBySlimeConfirmText.text = "확인";
            
            option_reallyInstallSlimeText.text = "'슬라임 어디까지 키워봤니' 게임\n설치 시 무료보석 10개를 드립니다.\n설치하시겠습니까?";
            option_yesInstallText.text = "네";
            option_noInstallText.text = "아니오";
            option_reallyQuitText.text = "게임을 종료하시겠습니까?";
            option_yesQuitText.text = "네";
            option_noQuitText.text = "아니오";
            slimeImage.sprite = kr_slimeImage;
        }
        else
        {
            option_achieveGemBySlimeText.text = "You have successfully earned 10 gems!\nCongratulations";
            option_achieveGemBySlimeConfirmText.text = "OK";
            
            option_reallyInstallSlimeText.text = "You will receive 10 free gems for installing the slime evolution.\nWill you install it?";
            option_yesInstallText.text = "Yes";
            option_noInstallText.text = "No";
            option_reallyQuitText.text = "Do you wish to exit the game?";
            option_yesQuitText.text = "Yes";
            option_noQuitText.text = "No";
            slimeImage.sprite = en_slimeImage;
        }
    }

    /// <summary>
    /// Applies the stored musicOFF and SFXOFF flags at start. Volume is 0 or 1, and SetNativeSize
    /// resizes each button to its new sprite. The in-game controls may be unassigned, so they are
    /// null-checked; the main controls are required.
    /// </summary>
    private void InitialSound()
    {
        if (DataManager.Instance.musicOFF)
        {
            main_musicButton.sprite = offImage;
            main_musicButton.SetNativeSize();
            if (ingame_musicButton != null)
            {
                ingame_musicButton.sprite = offImage;
                ingame_musicButton.SetNativeSize();
            }
            main_musicText.text = "OFF";
            if (ingame_musicText != null)
            {
                ingame_musicText.text = "OFF";
            }
            SoundManager.Instance.BGMSource.volume = 0;
        }
        else
        {
            main_musicButton.sprite = onImage;
            main_musicButton.SetNativeSize();
            if (ingame_musicButton != null)
            {
                ingame_musicButton.sprite = onImage;
                ingame_musicButton.SetNativeSize();
            }
            main_musicText.text = "ON";
            if (ingame_musicText != null)
            {
                ingame_musicText.text = "ON";
            }
            SoundManager.Instance.BGMSource.volume = 1;
        }

        if (DataManager.Instance.SFXOFF)
        {
            main_SFXButton.sprite = offImage;
            main_SFXButton.SetNativeSize();
            if (ingame_SFXButton != null)
            {
                ingame_SFXButton.sprite = offImage;
                ingame_SFXButton.SetNativeSize();
            }
            main_SFXText.text = "OFF";
            if (ingame_SFXText != null)
            {
                ingame_SFXText.text = "OFF";
            }
            SoundManager.Instance.SFXSource.volume = 0;
        }
        else
        {
            main_SFXButton.sprite = onImage;
            main_SFXButton.SetNativeSize();
            if (ingame_SFXButton != null)
            {
                ingame_SFXButton.sprite = onImage;
                ingame_SFXButton.SetNativeSize();
            }
            main_SFXText.text = "ON";
            if (ingame_SFXText != null)
            {
                ingame_SFXText.text = "ON";
            }
            SoundManager.Instance.SFXSource.volume = 1;
        }
    }


    /// <summary>
    /// Refused during a booster, before resultTutorialEnd, or after the game ends. It saves the
    /// time scale and pauses only during play. It shows the in-game panel while a game runs and the
    /// main panel otherwise.
    /// </summary>
    public void OptionButtonOpen()
    {
        if(GameManager.booster || !DataManager.Instance.resultTutorialEnd || GameManager.gameEnd)
        return;
        SoundManager.Instance.ClickSound();
        currentTimeScale = Time.timeScale;
        if (GameManager.gameStart)
            Time.timeScale = 0;
        
        if (!GameManager.gameStart)
        {
            mainOption.SetActive(true);
        }
        else
        {
            ingameOption.SetActive(true);
        }
    }

    /// <summary>
    /// The fish-farm variant saves the time scale but does not pause, and always shows the main
    /// panel.
    /// </summary>
    public void FishFarmOptionButtonOpen()
    {
        if(GameManager.gameEnd)
        return;
        SoundManager.Instance.ClickSound();
        currentTimeScale = Time.timeScale;
        mainOption.SetActive(true);
    }

    public void MainOptionClose()
    {
        SoundManager.Instance.ClickSound();
        Time.timeScale = currentTimeScale;
        mainOption.SetActive(false);        
    }

    public void IngameOptionClose()
    {
        SoundManager.Instance.ClickSound();
        Time.timeScale = currentTimeScale;
        ingameOption.SetActive(false);
    }

    /// <summary>
    /// The UI is set to the opposite of the current flag, and the flag is flipped last. A flag that
    /// is false therefore turns music off with volume 0.
    /// </summary>
    public void MusicOnOFF()
    {
        SoundManager.Instance.ClickSound();
        if (!DataManager.Instance.musicOFF)
        {
            main_musicButton.sprite = offImage;
            main_musicButton.SetNativeSize();
            if (ingame_musicButton != null)
            {
                ingame_musicButton.sprite = offImage;
                ingame_musicButton.SetNativeSize();
            }
            main_musicText.text = "OFF";
            if (ingame_musicText != null)
            {
                ingame_musicText.text = "OFF";
            }
            SoundManager.Instance.BGMSource.volume = 0;
        }
        else
        {
            main_musicButton.sprite = onImage;
            main_musicButton.SetNativeSize();
            if (ingame_musicButton != null)
            {
                ingame_musicButton.sprite = onImage;
                ingame_musicButton.SetNativeSize();
            }
            main_musicText.text = "ON";
            if (ingame_musicText != null)
            {
                ingame_musicText.text = "ON";
            }
            SoundManager.Instance.BGMSource.volume = 1;
        }
        DataManager.Instance.musicOFF = !DataManager.Instance.musicOFF;
    }

    /// <summary>
    /// Uses the same order as MusicOnOFF: the UI is set from the old SFXOFF value and the flag is
    /// flipped afterwards.
    /// </summary>
    public void SFXONOFF()
    {
        SoundManager.Instance.ClickSound();
        if (!DataManager.Instance.SFXOFF)
        {
            main_SFXButton.sprite = offImage;
            main_SFXButton.SetNativeSize();
            if (ingame_SFXButton != null)
            {
                ingame_SFXButton.sprite = offImage;
                ingame_SFXButton.SetNativeSize();
            }
            main_SFXText.text = "OFF";
            if (ingame_SFXText != null)
            {
                ingame_SFXText.text = "OFF";
            }
            SoundManager.Instance.SFXSource.volume = 0;
        }
        else
        {
            main_SFXButton.sprite = onImage;
            main_SFXButton.SetNativeSize();
            if (ingame_SFXButton != null)
            {
                ingame_SFXButton.sprite = onImage;
                ingame_SFXButton.SetNativeSize();
            }
            main_SFXText.text = "ON";
            if (ingame_SFXText != null)
            {
                ingame_SFXText.text = "ON";
            }
            SoundManager.Instance.SFXSource.volume = 1;
        }
        DataManager.Instance.SFXOFF = !DataManager.Instance.SFXOFF;
    }

    public void RankButton()
    {
        SoundManager.Instance.ClickSound();

        GPGSManager.Instance.PostRankScoreToLeaderBoard();
    }
    /// <summary>
    /// Performs the same action as RankButton.
    /// </summary>
    public void RankUploadButton()
    {
        SoundManager.Instance.ClickSound();

        GPGSManager.Instance.PostRankScoreToLeaderBoard();
    }

    public void AchievementButton()
    {
        SoundManager.Instance.ClickSound();

        GPGSManager.Instance.ShowAchievement();
    }

    public void CommunityButton()
    {
        SoundManager.Instance.ClickSound();

        Application.OpenURL("http://community.example/slimegame");
    }

    /// <summary>
    /// Android only: it gets the current activity's PackageManager through UnityPlayer and asks for
    /// the package's launch intent. A null intent, or an exception that is logged, is treated as
    /// not installed.
    /// </summary>
    public bool IsAppInstalled(string bundleID)
    {
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");

        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        if (launchIntent == null)
            return false;
        return true;

    }


    /// <summary>
    /// After the reward has been claimed, it goes straight to the store page. Otherwise it first
    /// shows the confirmation panel.
    /// </summary>
    public void SlimeAdsButton()
    {
        SoundManager.Instance.ClickSound();

        if (DataManager.Instance.slimePanel)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.Quatavia.SlimeEvolution");
        }
        else if (!DataManager.Instance.slimePanel)
        {
            reallySlimeDownloadPanel.SetActive(true);
        }

    }

    /// <summary>
    /// Opens the store page, then checks for the install after 1 s and again after 20 s, so a later
    /// install can still be rewarded.
    /// </summary>
    public void YesInstallSlimeGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Quatavia.SlimeEvolution");
        Invoke("SuccessInstallSlimeGame", 1f);
        Invoke("SuccessInstallSlimeGame", 20f);
    }

    /// <summary>
    /// Every call hides the panel. The slimePanel flag makes the 10-diamond grant happen at most
    /// once, so the second check does nothing after a success.
    /// </summary>
    private void SuccessInstallSlimeGame()
    {        
        reallySlimeDownloadPanel.SetActive(false);
        if (IsAppInstalled("com.Quatavia.SlimeEvolution") && !DataManager.Instance.slimePanel)
        {
            SoundManager.Instance.GetGoldSound();
            DataManager.Instance.currentDiamond += 10;
            // Refreshes whichever manager exists in the scene, trying GameManager first.
            if (GameObject.Find("GameManager") != null)
            {
                GameObject.Find("GameManager").SendMessage("ResetGoldAndGem");
            }
            else if (GameObject.Find("FishFarmManager") != null)
            {
                GameObject.Find("FishFarmManager").SendMessage("ResetGold");
            }
            DataManager.Instance.slimePanel = true;
            slimeGemTag.SetActive(false);
            reallySlimeDownloadPanel.SetActive(false);
            successToAchieveSlimeGem.SetActive(true);
        }
    }

    /// <summary>
    /// Has the same effect as IngameOptionClose.
    /// </summary>
    public void ResumeButton()
    {
        SoundManager.Instance.ClickSound();
        Time.timeScale = currentTimeScale;
        ingameOption.SetActive(false);        
    }

    /// <summary>
    /// Resets time scale and gameStart before loading scene 0. Otherwise the reloaded scene would
    /// start paused or in the running state.
    /// </summary>
    public void RestartButton()
    {
        SoundManager.Instance.ClickSound();
        Time.timeScale = 1;
        GameManager.gameStart = false;
        SceneManager.LoadScene(0);
    }
}
