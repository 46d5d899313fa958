using UnityEngine;

// On "TutorialFishfarm" (scene 1): points at the select fish button while the farm tutorial is pending.
public class FishfarmTutorial : MonoBehaviour
{
    public GameObject selectFishTutorial;

    void Start()
    {
        selectFishTutorial.SetActive(DataManager.Instance.fishFarmTutorial);
    }

    // FishFarmManager.SelectFishButton, when a fish has been chosen during the tutorial.
    void FishfarmTutorialEnd()
    {
        DataManager.Instance.fishFarmTutorial = false;
        selectFishTutorial.SetActive(false);
    }
}
