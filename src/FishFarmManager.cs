/*
 * Builds the fish farm scene from saved counts. Start spawns one clone per owned fish for each
 * prefab slot, fills the gold, gem, fuel and fish-count labels from DataManager, then gathers the
 * spawned fish by tag. SelectFishButton toggles a selection mode that each fish reads through
 * canSelectFish, and a tapped fish calls it back to close that mode. Leaving the scene saves
 * progress and fever timing before scene 0 loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FishFarmManager : MonoBehaviour
{
    public GameObject[] farmFish;
    public Text currentFuelText;
    public Text GoldText;
    public Text DiamondText;
    public Text currentFishNumText;
    public Text maxFishNumText;

    public GameObject fade;
    public GameObject selectText;
    /// <summary>
    /// Tracks whether selection mode is on; each SelectFishButton call flips it.
    /// </summary>
    bool isFade = false;
    /// <summary>
    /// Filled once in Start, so it holds only the fish that exist at that moment.
    /// </summary>
    GameObject[] fishes;
    public GameObject loadingPanel;

    void Start()
    {
        SpawnFarmFish(); // 수족관 물고기 생성

        ResetGold();
        ResetFuelGauge();

        ShowFishNum();

        // Runs after SpawnFarmFish so the clones made above are included.
        fishes = GameObject.FindGameObjectsWithTag("FarmFish");
    }
    /// <summary>
    /// Private, but GPGSManager reaches it through SendMessage after an achievement adds gems. The
    /// format groups thousands, so 1234567 shows as 1,234,567.
    /// </summary>
    void ResetGold()
    {
        GoldText.text = string.Empty + DataManager.Instance.currentGold.ToString("#,##0");
        DiamondText.text = string.Empty + DataManager.Instance.currentDiamond.ToString("#,##0");
    }

    public void ResetFuelGauge()
    {
        // Fuel is refilled to the maximum each time this runs, not just displayed.
        DataManager.Instance.currentFuel = DataManager.Instance.maxFuel;
        currentFuelText.text = string.Empty + DataManager.Instance.currentFuel + "/" + DataManager.Instance.maxFuel;
    }

    void ShowFishNum()
    {
        currentFishNumText.text = string.Empty + DataManager.Instance.currentTotalFishFarmNum;
        maxFishNumText.text = string.Empty + DataManager.Instance.maxTotalFishFarmNum;
    }

    void SpawnFarmFish()
    {
        for (int j = 0; j < farmFish.Length; j++)
        {
            // FishFarmNum shares its index with farmFish, so the count at j decides how many
            // copies of prefab j appear; empty slots and zero counts are skipped.
            if (DataManager.Instance.FishFarmNum[j] > 0 && farmFish[j] != null)
            {
                for (int i = 0; i < DataManager.Instance.FishFarmNum[j]; i++)
                {
                    // Random spot with x from -5.5 to 3 and y from -5 to -0.5, at depth z -5.
                    Instantiate(farmFish[j], new Vector3(Random.Range(-5.5f, 3f), Random.Range(-0.5f, -5f), -5), Quaternion.identity);
                }
            }
        }
    }

    public void GoToIngameScene()
    {
        // existFlag is static and outlives the scene, so it is cleared here to let the next visit
        // place the competition flag again.
        FishFarm_Fish.existFlag = false;

        SoundManager.Instance.ClickSound();
        SaveAndLoad.Instance.Save();
        GameObject.Find("FeverButton").SendMessage("SaveTimeDataForFever");
        loadingPanel.SetActive(true);
        SceneManager.LoadScene(0);
    }

    public void SelectFishButton()
    {
        SoundManager.Instance.ClickSound();

        if (!isFade)
        {
            fade.SetActive(true);
            selectText.SetActive(true);

            for (int i = 0; i < fishes.Length; i++)
            {
                fishes[i].GetComponent<FishFarm_Fish>().canSelectFish = true;
            }
        }
        else
        {
            fade.SetActive(false);
            selectText.SetActive(false);

            for (int i = 0; i < fishes.Length; i++)
            {
                fishes[i].GetComponent<FishFarm_Fish>().canSelectFish = false;
            }

            if (DataManager.Instance.fishFarmTutorial)
            {
                // Closing selection mode during the farm tutorial ends that tutorial.
                GameObject.Find("TutorialFishfarm").SendMessage("FishfarmTutorialEnd");
            }
        }

        isFade = !isFade;
    }
}
