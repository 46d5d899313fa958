using UnityEngine;

// Scene 0's tutorials: the attack fish, the result screen, and the pointer to the fish farm.
public class TutorialManager : MonoBehaviour
{
	public GameObject attackFishTutorial;	// attackFishTutorialText; its button calls AttackFishTutorialEnd
	public GameObject resultTutorial1;		// resultTutorialText1, inside the result panel
	public GameObject resultTutorial2;		// resultTutorialText2, inside the result panel
	public GameObject goToFishfarmTutorial;	// goToFishfarmTutorialText, by the fish farm button

	float currentTimeScale;

	void Start ()
	{
		attackFishTutorial.SetActive (false);
		resultTutorial1.SetActive (!DataManager.Instance.resultTutorialEnd);
		resultTutorial2.SetActive (false);
		goToFishfarmTutorial.SetActive (DataManager.Instance.fishFarmTutorial);
	}

	// AttackFishController, when an attack fish reaches its place: the game waits for a touch on the text.
	void AttackFishTutorial ()
	{
		DataManager.Instance.attackFishTutorialEnd = true;
		currentTimeScale = Time.timeScale;
		Time.timeScale = 0;
		attackFishTutorial.SetActive (true);
	}

	public void AttackFishTutorialEnd ()
	{
		attackFishTutorial.SetActive (false);
		Time.timeScale = currentTimeScale;
	}

	// GameManager.SellFishButtonClick, the first fish sent to the farm: the first play's tutorial ends,
	// the fish farm's is pending.
	void SelectSellFishTutorial ()
	{
		DataManager.Instance.resultTutorialEnd = true;
		DataManager.Instance.firstTutorialEnd = true;
		DataManager.Instance.fishFarmTutorial = true;
		resultTutorial1.SetActive (false);
		resultTutorial2.SetActive (true);
	}
}
