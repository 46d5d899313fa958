/*
 * Runs the cooldown before the free-gem video can be watched again, kept in seconds in
 * DataManager.Instance.movieRestTime. When the object is enabled, the time passed since the stamp
 * saved in PlayerPrefs under "AdsTime" is subtracted. If time remains, the button is locked and
 * ReduceTime ticks once a second, updating the text until the count reaches zero and the button
 * unlocks; if none remains, it is unlocked at once. Disabling the object saves a fresh stamp and
 * stops the ticking, so the next enable measures the gap from that moment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdsTimer : MonoBehaviour {

    private DateTime currentDate;
    private TimeSpan difference;

    private int totalSpendSecond;

    private int timer;

    Animator anim;
    Button button;
    public Text timerText;
    public GameObject freeGemPanel;

    int minutes;
    int seconds;

    /// <summary>
    /// Static, so it is shared by every instance and lasts until the app quits; the timer setup in
    /// Start runs only for the first instance to start.
    /// </summary>
    static bool startedOnce = false;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        button = GetComponent<Button>();
    }

    // Use this for initialization
    void Start () {
		if(!startedOnce)
        {
            SetMovieTimer();
            Debug.Log("DataManager.Instance.movieRestTime:" + DataManager.Instance.movieRestTime);
            Debug.Log("totalSpendSecond:" + totalSpendSecond);
            startedOnce = true;
        }
	}

    void OnEnable()
    {
        SetMovieTimer();
    }

    void OnDisable()
    {
        SaveTimeData();
        CancelInvoke();
    }

    void SetMovieTimer()
    {
        CalculateDifferenceTime();

        // Subtracts whatever CalculateDifferenceTime left in totalSpendSecond; when no stamp
        // exists yet, the field keeps its previous value.
        DataManager.Instance.movieRestTime -= totalSpendSecond;

        if (DataManager.Instance.movieRestTime <= 0)
        {
            DataManager.Instance.movieRestTime = 0;
            anim.enabled = true;
            button.interactable = true;
            freeGemPanel.SetActive(true);
            timerText.enabled = false;
        }

        if (DataManager.Instance.movieRestTime > 0)
        {
            anim.enabled = false;
            button.interactable = false;

            freeGemPanel.SetActive(false);
            timerText.enabled = true;
            InvokeRepeating("ReduceTime", 0f, 1f);
        }
    }

    public void CalculateDifferenceTime()
    {
        if (PlayerPrefs.HasKey("AdsTime"))
        {
            // 경품을 지급받은 시간만큼 게임을 후 다시 돌아왔을때를 체크한다.
            currentDate = UnbiasedTime.Instance.Now();

            DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("AdsTime")));
            difference = currentDate.Subtract(oldDate);

            // Bounded to 0–1000 seconds: a clock that moved backwards gives 0, and 30 minutes away
            // (1800 s) counts as 1000.
            totalSpendSecond = (int)Mathf.Clamp((float)difference.TotalSeconds, 0, 1000);
            
        }
    }

    public void SaveTimeData()
    {
        PlayerPrefs.SetString("AdsTime", UnbiasedTime.Instance.Now().ToBinary().ToString());
    }

    void ReduceTime()
    {
        DataManager.Instance.movieRestTime--;
        SetHoursAndMinutes(DataManager.Instance.movieRestTime);

        timerText.text = string.Empty + minutes + ":" + seconds.ToString("D2");

        if (DataManager.Instance.movieRestTime <= 0)
        {
            DataManager.Instance.movieRestTime = 0;
            anim.enabled = true;
            button.interactable = true;
            freeGemPanel.SetActive(true);
            timerText.enabled = false;
            CancelInvoke();
        }
    }

    /// <summary>
    /// The remainder by 3600 drops whole hours; 125 seconds gives minutes 2 and seconds 5, which
    /// ReduceTime shows as "2:05".
    /// </summary>
    void SetHoursAndMinutes(float restTime)
    {
        minutes = (int)(restTime) % 3600 / 60;
        seconds = (int)(restTime) % 3600 % 60;
    }

    void ResumeGame()
    {
        CalculateDifferenceTime();

        DataManager.Instance.movieRestTime -= totalSpendSecond;

        SetHoursAndMinutes(DataManager.Instance.movieRestTime);

        timerText.text = string.Empty + minutes + ":" + seconds.ToString("D2");

        if (DataManager.Instance.movieRestTime <= 0)
        {
            DataManager.Instance.movieRestTime = 0;
            anim.enabled = true;
            button.interactable = true;
            freeGemPanel.SetActive(true);
            timerText.enabled = false;
            CancelInvoke();
        }
    }
}
