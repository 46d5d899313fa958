/*
 * Runs the fever button: a tap starts a burst of about seven seconds in which every farm fish
 * repeatedly finishes its poo, then locks the button for an hour of cooldown kept in
 * DataManager.feverRestTime. The cooldown ticks down once a second through InvokeRepeating, and on
 * Start the time spent away is subtracted by comparing the clock with the timestamp written by
 * SaveTimeDataForFever. While locked, a tap opens a dialog that can clear the cooldown for 3
 * diamonds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FeverTimeController : MonoBehaviour
{
    public Animator flashAnim;
    Image feverButtonImage;
    public Text timerText;
    
    public Sprite activeFeverButton;
    public Sprite deactiveFeverButton;

    public GameObject feverDialog;

    int minutes;
    int seconds;

    public bool feverTime;

    DateTime currentDate;
    TimeSpan difference;

    /// <summary>
    /// Stays 0 when no timestamp has been saved, so nothing is subtracted on a first run.
    /// </summary>
    int totalSpendSecond;
    bool isActive = true;

    void Awake()
    {
        Debug.Log("UnbiasedTime.Instance.Now(): " + UnbiasedTime.Instance.Now());
        feverButtonImage = GetComponent<Image>();
    }

    void Start ()
    {
        CheckFeverTimer();
	}

    void CheckFeverTimer()
    {
        CalculateDifferenceTime();
        DataManager.Instance.feverRestTime -= totalSpendSecond;

        if (DataManager.Instance.feverRestTime < 0)
        {
            DataManager.Instance.feverRestTime = 0;
        }

        if (DataManager.Instance.feverRestTime > 0)
        {
            // Cancelling first keeps only one countdown ticking.
            CancelInvoke();
            isActive = false;
            feverButtonImage.sprite = deactiveFeverButton;
            timerText.enabled = true;
            InvokeRepeating("ReduceFeverTime", 0, 1);
        }
    }

    public void FeverTime()
    {
        SoundManager.Instance.ClickSound();

        if(isActive)
        {
            // StopAllCoroutines ends any earlier burst so two never overlap.
            StopAllCoroutines();
            StartCoroutine(ProducePooByFever());

            isActive = false;

            feverButtonImage.sprite = deactiveFeverButton;
            DataManager.Instance.feverRestTime += 3600;
            timerText.enabled = true;
            InvokeRepeating("ReduceFeverTime", 0, 1);
        }
        else
        {
            feverDialog.SetActive(true);
        }
    }

    void ReduceFeverTime()
    {
        DataManager.Instance.feverRestTime--;
        SetHoursAndMinutes(DataManager.Instance.feverRestTime);
        timerText.text = string.Empty + minutes + ":" + seconds.ToString("D2");

        // At zero the button reopens and CancelInvoke stops this repeating tick.
        if (DataManager.Instance.feverRestTime <= 0)
        {
            DataManager.Instance.feverRestTime = 0;
            timerText.enabled = false;
            isActive = true;
            feverButtonImage.sprite = activeFeverButton;
            CancelInvoke();
        }
    }

    public void CalculateDifferenceTime()
    {
        if (PlayerPrefs.HasKey("FeverTime"))
        {
            currentDate = UnbiasedTime.Instance.Now();

            // The saved string is the DateTime's ToBinary value; the lower clamp below means a
            // clock that reads earlier than the saved time subtracts nothing.
            DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("FeverTime")));

            difference = currentDate.Subtract(oldDate);

            // 오프라인 소모시간의 최대치는 한시간, 이 이상은 보상받지 못함
            totalSpendSecond = (int)Mathf.Clamp((float)difference.TotalSeconds, 0, 3600);
        }
    }

    public void SaveTimeDataForFever()
    {
        PlayerPrefs.SetString("FeverTime", UnbiasedTime.Instance.Now().ToBinary().ToString());
    }

    /// <summary>
    /// Only minutes and seconds within the hour are kept: 3599 gives 59 and 59, shown as 59:59; the
    /// tick decrements before formatting, so a fresh 3600 first shows 59:59.
    /// </summary>
    void SetHoursAndMinutes(float restTime)
    {
        minutes = ((int)restTime % 3600) / 60;
        seconds = ((int)restTime % 3600) % 60;
    }

    IEnumerator ProducePooByFever()
    {
        SoundManager.Instance.FeverTimeSound();

        // Fish are gathered once, so fish added during the burst are left out.
        GameObject[] fishes = GameObject.FindGameObjectsWithTag("FarmFish");

        FishFarm_Fish[] fishfarm_fishes = new FishFarm_Fish[fishes.Length];

        for(int i= 0; i<fishes.Length; i++)
        {
            fishfarm_fishes[i] = fishes[i].GetComponent<FishFarm_Fish>();
        }

        float timer = 0;
        flashAnim.SetBool("flash", true);
        feverTime = true;

        // Each round waits a random 0.2 to 0.4 s until the summed waits reach 7 s, so about 18 to
        // 35 rounds run.
        while(timer < 7)
        {
            float time = UnityEngine.Random.Range(0.2f, 0.4f);

            for (int i = 0; i < fishfarm_fishes.Length; i++)
            {
                fishfarm_fishes[i].FishPooEndByFever();
            }

            timer += time;

            yield return new WaitForSeconds(time);
        }

        flashAnim.SetBool("flash", false);
        feverTime = false;
   }

    public void YesPurchaseFeverButton()
    {
        if (DataManager.Instance.currentDiamond >= 3)
        {
            SoundManager.Instance.GotItemSound();
            DataManager.Instance.currentDiamond -= 3;

            if (GameObject.Find("FishFarmManager") != null)
            {
                GameObject.Find("FishFarmManager").SendMessage("ResetGold");
            }

            // Setting 0 and then ticking once drives the value to -1, which the tick's end branch
            // clamps back to 0 while reopening the button and stopping the countdown.
            DataManager.Instance.feverRestTime = 0;
            ReduceFeverTime();
            feverDialog.SetActive(false);
        }
        else
        {
            SoundManager.Instance.ErrorSound();
            feverDialog.SetActive(false);
        }
    }

    public void NoPurchaseFeverButton()
    {
        SoundManager.Instance.ClickSound();
        feverDialog.SetActive(false);
    }
}
