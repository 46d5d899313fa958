/*
 * Runs one voyage of the fishing game in a scene. Start spawns the equipped ship, harpoon and
 * optional pet fish, copies ship stats into shared static fields and fills the fuel gauge.
 * GameStart swaps the main UI for the in-game UI and starts repeating Invoke timers that burn
 * fuel, advance distance, add score and raise the time scale; fuel reaching zero calls GameEnd
 * unless test is set. GameEnd freezes time, saves, records bests and shows the score panel, where
 * the player splits the catch between selling and the fish farm. GetHarpoonAndReGame then opens
 * caught harpoon boxes one at a time, or saves and reloads scene 0, while progress and currency
 * live in DataManager.Instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	// 아이템 획득
	[HideInInspector]
	public int totalCatchFishNum ;
	public GameObject main_TopUI;
	public GameObject ingame_TopUI;
	public Text main_fuelText;
	public Text ingame_fishNumText;
	public Text ingame_scoreText;
	public GameObject boxUI;
	public Text boxText;

	/// <summary>
	/// Raised by SetTotalBoxNum during the voyage and lowered by ShowResultHarpoonPanel each time a
	/// box is presented on the result screen.
	/// </summary>
	public int catchBoxNum;

	#region 펫피쉬,부스터
	public GameObject petFish;
	/// <summary>
	/// Assigned by SpawnPetFish only when a pet is equipped; GameStart plays it under the same
	/// competeFishNum &gt;= 0 condition, so the two checks must stay in step or the reference is
	/// null when played.
	/// </summary>
	ParticleSystem petEffect;
	/// <summary>
	/// Fuel added by HealingHeart, also shown as the floating fuel text through fuelTextValue.
	/// </summary>
	public int petFishHealValue;
	#endregion
	/// <summary>
	/// Static so other components can read it; false from Awake until GameStart, and set false
	/// again by GameEnd and GoToFishFarm.
	/// </summary>
	public static bool gameStart;

	public GameObject startButton;
	public GameObject shopButton;
	public GameObject invenButton;
	public GameObject fishFarmButton;

	public Image FuelGuage; // 연료 게이지
	public Text goldText;
	public Text gemText;
	public Text distanceText;
	public Text currentFuelText;

	/// <summary>
	/// Static, copied from the equipped ship's info by SetShipInfo. CalculateDistance turns it into
	/// distance per second of scaled time, PlusDistanceScore into score, and UseBooster into the
	/// boost time scale.
	/// </summary>
	public static float shipSpeed; // 배 속도


	/// <summary>
	/// Accumulated by CalculateDistance; drives the milestone popups, the score bonus past 600, the
	/// end of a booster and the best-distance record.
	/// </summary>
	public float moveDistance; // 배가 이동한 거리

	
	/// <summary>
	/// Indexed by DataManager.Instance.equippedShipNum, so it needs an entry for every ship number
	/// that can be equipped.
	/// </summary>
	public GameObject[] shipPrefabs;

	public Transform shipSpawnPoint;
	public Transform harpoonSpawnPoint;
	/// <summary>
	/// Indexed by DataManager.Instance.equippedHarpoonNum in SpawnHarpoon.
	/// </summary>
	public GameObject[] harpoon;
	
	#region 결과창 관련 변수들
	public Animator getItemTextSetAnim;
	public GameObject resultPanel;
	public GameObject[] resultSellFish;
	public Text[] resultSellFishCountText;
	public GameObject[] resultFarmFish;
	public Transform resultFarmFishSet;	
	public Text totalFishFarmNumText;	
	public Text resultDistanceText;
	public Text totalGoldText;
	public Text totalGold2Text;
	/// <summary>
	/// Recomputed from scratch by CalculateResultGold; SellFish adds it to gold as is and
	/// SuccessSellFishByAd adds it doubled.
	/// </summary>
	int totalFishPrice;
	#endregion

	public GameObject touchButton;

	/// <summary>
	/// Static. IncreaseStrength adds 35 per tap and DecreaseAdditionalStrength drains 60 per
	/// second, clamping it to 0..35 every frame.
	/// </summary>
	public static float additionalStrength;
	public static bool activeTouchButton;

	#region 작살 관련 변수들
	public GameObject resultHarpoon;
	public GameObject harpoonImage;
	public Sprite[] harpoonSprite;
	#endregion
	public GameObject shootButton;
	HarpoonController currentHarpoon;

	[HideInInspector]
	public bool purchasedBoxByShop;

	#region 부스터 관련 변수들
	/// <summary>
	/// Static and true while UseBooster runs; while set, ReduceGuage burns no fuel,
	/// ClickShootButton and SpeedChange do nothing, and PlusTimeScale leaves Time.timeScale alone.
	/// </summary>
	public static bool booster;
	public bool useBooster;
	#endregion

	public Sprite[] petFishSprite;
	public GameObject loadingPanel;

	public RectTransform sellFishSet;
	public RectTransform farmFishSet;
	Text getItemFuelText;
	[HideInInspector]
	public int fuelTextValue;
	public int scoreValue;

	public Image changeSpeed;
	public Sprite[] speedSprite;

	ShipAndHarpoonInfo shipAndHarpoonInfo;

	public Text replaceGemText;
	public GameObject box_backEffect;
	public GameObject result_harpoon_effect_already;
	public GameObject result_harpoon_effect_first;
	public GameObject result_harpoon_confirmButton;


	public Image boxImage;
	/// <summary>
	/// Entries 0, 1 and 2 pair with the box counts kept in catchFishNum slots 100, 101 and 102.
	/// </summary>
	public Sprite[] boxSprite;
	/// <summary>
	/// Keeps the low-fuel spawn request to at most one per 10 seconds; ResetSpecialFuel clears it.
	/// </summary>
	bool specialFuelSpawn;
	public GameObject skillButton;

	public GameObject boosterLineParticle;
	public GameObject boosterFireParticle;
	/// <summary>
	/// Base time scale without the 2x speed toggle: captured in Start, raised by PlusTimeScale, and
	/// restored by UseBooster when a boost ends.
	/// </summary>
	float currentTimescale;

	public Text scoreResultText;

	FishBookManager fishbookManager;

	public GameObject result_scorePanel;
	public Text result_fishNumText;
	public Text result_boxNumText;

	public GameObject boosterPanel;
	public GameObject level1Booster;
	public GameObject level2Booster;
	public GameObject movieImage;



	public Animator resultFishfarmBGAnim;

	public Text distanceAnimText;
	public Animator distanceAnim;

	public GameObject reviewPanel;
	public GameObject successReviewPanel;
	
	public GameObject newRecordImage;

	public ParticleSystem fallingLeafs;
	public ParticleSystem snow;

	public GameObject result_fishbookButton;

	public Text harpoonAcceptText;

	public static bool gameEnd;


	/// <summary>
	/// When set, fuel reaching zero does not end the voyage.
	/// </summary>
	public bool test;


	/// <summary>
	/// Sell price multiplier where 1 means no bonus; CalculateResultGold adds the base price times
	/// (value - 1).
	/// </summary>
	public float buff_increaseSellPrice = 1;
	/// <summary>
	/// Set by GameStart from the equipped ship and added to the other buff's bonus, not multiplied
	/// with it.
	/// </summary>
	public float buff_increaseSellPriceByShip = 1;

	// 물고기 잡은 수
	public int[] catchFishNum = new int[120];

	public static int shipBonusDamage;
	public static int shipBonusHeal;

	/// <summary>
	/// Seconds between fuel ticks. SetShipInfo overwrites it per ship, and GameStart's
	/// InvokeRepeating reads it once, so later changes do not alter the running timer.
	/// </summary>
	public static float consumeFuelSpeed = 0.5f;

	public static float getFuelEffecient = 1;


	/// <summary>
	/// Swaps the shoot button for the touch button and starts the drain coroutine, which keeps
	/// running and swaps the buttons back once activeTouchButton turns false.
	/// </summary>
	public void ActiveTouchButton ()
	{
		shootButton.SetActive (false);
		touchButton.SetActive (true);
		activeTouchButton = true;
		StartCoroutine ("DecreaseAdditionalStrength");
	}

	IEnumerator DecreaseAdditionalStrength ()
	{
		while (activeTouchButton) {
			// At time scale 1 a full 35 drains to 0 in about 0.58 seconds, since 35 / 60 ≈ 0.58.
			additionalStrength -= Time.deltaTime * 60;
			additionalStrength = Mathf.Clamp (additionalStrength, 0, 35);
			yield return null;
		}
		// Zeroing here keeps a leftover bonus from carrying into the next touch phase.
		additionalStrength = 0;
		activeTouchButton = false;
		touchButton.SetActive (false);
		shootButton.SetActive (true);
	}

	public void IncreaseStrength ()
	{
		// The sum may briefly exceed 35; the coroutine's clamp cuts it back on its next frame.
		additionalStrength += 35;
	}

	/// <summary>
	/// Looks up three scene objects by name; each must exist before Start, or Find returns null and
	/// the following GetComponent throws.
	/// </summary>
	void Awake ()
	{
		gameStart = false;
		
		buff_increaseSellPrice = 1;

		getItemFuelText = GameObject.Find ("FuelText").GetComponent<Text> ();
		
		shipAndHarpoonInfo = GameObject.Find ("InfoManager").GetComponent<ShipAndHarpoonInfo> ();

		fishbookManager = GameObject.Find ("FishBookManager").GetComponent<FishBookManager> ();
	}

	public void YesReviewGame()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.Quatavia.FishingGame");
		// The reward is granted by timer one second after the page opens, and Invoke delays run in
		// scaled time, so this needs Time.timeScale above zero.
		Invoke("SuccessReviewGame", 1.0f);

	}

	void SuccessReviewGame()
	{
		SoundManager.Instance.GetGoldSound();
		// Grants 5 gems, then redraws the gold and gem labels.
		DataManager.Instance.currentDiamond += 5;
		ResetGoldAndGem();
		reviewPanel.SetActive(false);
		successReviewPanel.SetActive(true);
	}

	void Start ()
	{
		DataManager.Instance.pooTime = 30f;
		gameEnd = false;

		Debug.Log("DataManager.Instance.bestDistance :"+DataManager.Instance.bestDistance);
		PetFishController.invincible = false;

		// The review panel appears only on the sixth recorded play, and the stored flag stops it
		// from appearing again.
		if(DataManager.Instance.playNum == 6 && DataManager.Instance.reviewPanel == false)
		{
			reviewPanel.SetActive(true);
			DataManager.Instance.reviewPanel = true;

		}


		// Achievement requests run only while signed in. Each one is guarded by its
		// achievementSuccess slot, and the last argument matches the slot checked in the same
		// condition.
		if (GPGSManager.Instance.isLogin) {

		
			if (DataManager.Instance.unlockBook [50] && DataManager.Instance.achievementSuccess [0] == false) {
				GPGSManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_1", 3, 0);
			}

			// These read the best distance stored from earlier voyages, because this runs before
			// the new voyage starts.
			if (DataManager.Instance.bestDistance >= 500 && DataManager.Instance.achievementSuccess [1] == false) {
				GPGSManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_2", 5, 1);
			}

			if (DataManager.Instance.bestDistance >= 1000 && DataManager.Instance.achievementSuccess [2] == false) {
				GPGSManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_3", 10, 2);
			}

			if (DataManager.Instance.unlockBook [76] && DataManager.Instance.achievementSuccess [3] == false) {
				GPGSManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_4", 20, 3);
			}

			if (DataManager.Instance.unlockBook [58] && DataManager.Instance.achievementSuccess [4] == false) {
				GPGSManager.Instance.UnlockAchievement ("ACHIEVEMENT_ID_5", 20, 4);
			}
		}

		// 배 스폰하고 배의 정보 가져오기 
		SpawnShip ();
		// The order matters: SpawnShip sets maxFuel through SetShipInfo before SetFuelMax fills
		// the tank to it, and ResetFuel then draws the gauge from the new values.
		SpawnHarpoon ();

		// 배 연료량에 따라서 가스 바 셋팅
		SetFuelMax ();
		ResetFuel();
		ResetMainFuelText();

		// 재화들과 점수 리셋시키기
		ResetGoldAndGem ();
		ResetScoreText();
		ingame_fishNumText.text = "" + totalCatchFishNum;
		boxText.text = "" + catchBoxNum;
		// The base scale is captured here; PlusTimeScale grows it from this starting value.
		currentTimescale = Time.timeScale;
		HarpoonAcceptTextSet();
	}

	/// <summary>
	/// The equipped ship number selects both the prefab and its stats. A number beyond shipPrefabs
	/// throws, while SetShipInfo falls back to ship 0's stats for numbers outside 0 to 15.
	/// </summary>
	void SpawnShip ()
	{
		// DataManager로부터 장착된 배번호 확인
		Instantiate (shipPrefabs [DataManager.Instance.equippedShipNum], shipSpawnPoint.position, Quaternion.identity);
		
		// 해당 배에 맞는 데이터 셋팅하고 
		SetShipInfo(DataManager.Instance.equippedShipNum);

		// SpawnPetFish runs after a tiny Invoke delay instead of inline; GameStart later relies on
		// it having assigned petEffect.
		Invoke ("SpawnPetFish", 0.001f);
 
	}

	/// <summary>
	/// Reapplies the currently equipped ship's stats and refills fuel, repeating Start's sequence
	/// without spawning anything.
	/// </summary>
	void ChangeShipInfo ()
	{

		SetShipInfo (DataManager.Instance.equippedShipNum);
		SetFuelMax ();
		ResetFuel();
		ResetMainFuelText();
	}

	void SetFuelMax ()
	{
		DataManager.Instance.currentFuel = DataManager.Instance.maxFuel;
	}

	void SpawnHarpoon ()
	{
		// The harpoon is spawned rotated 60 degrees about the z axis.
		Instantiate (harpoon [DataManager.Instance.equippedHarpoonNum], harpoonSpawnPoint.position, Quaternion.Euler (0f, 0f, 60f));
	}

	// 부스터 패널 활성화
	void BoosterOpen ()
	{
		// Offers appear only after the first tutorial, but BoosterClose is scheduled only inside
		// this check.
		if (DataManager.Instance.firstTutorialEnd) {

			Invoke ("BoosterClose", 4.0f);
			// 레벨별 부스터 활성화
			if ((DataManager.Instance.currentGold >= 20000 && DataManager.Instance.bestDistance >= 200 && DataManager.Instance.bestDistance < 400) ||
			    (DataManager.Instance.currentGold >= 20000 && DataManager.Instance.bestDistance >= 400 && DataManager.Instance.currentDiamond < 3)) {
				// Gold-only offer: at least 20000 gold, and either a best distance of 200 to 399,
				// or a best of 400 or more with fewer than 3 gems. For example, 25000 gold, a best
				// of 450 and 2 gems show only level 1.
				boosterPanel.SetActive (true);
				level1Booster.SetActive (true);
				level2Booster.SetActive (false);
			} else if ((DataManager.Instance.currentDiamond >= 3 && DataManager.Instance.bestDistance >= 400 && DataManager.Instance.currentGold < 20000)) {
				// Gem-only offer: 3 or more gems, a best of 400 or more and under 20000 gold.
				boosterPanel.SetActive (true);
				level1Booster.SetActive (false);
				level2Booster.SetActive (true);
			} else if (DataManager.Instance.currentDiamond >= 3 && DataManager.Instance.currentGold >= 20000 && DataManager.Instance.bestDistance >= 400) {
				// Both offers appear when all three thresholds are met; any other case, such as a
				// best under 200, leaves the panel hidden.
				boosterPanel.SetActive (true);
				level1Booster.SetActive (true);
				level2Booster.SetActive (true);
			}
		}
	}

	void BoosterClose ()
	{
		// Plays the "Down" animation now and deactivates the panel three seconds later.
		Invoke ("BoosterCloseReally", 3.0f);
		if (boosterPanel.activeSelf) {
			boosterPanel.GetComponent<Animator> ().SetTrigger ("Down");
		}
	}

	void BoosterCloseReally ()
	{
		boosterPanel.SetActive (false);
	}

	/// <summary>
	/// Level 1 costs 20000 gold and boosts until distance 200; level 2 costs 3 gems and boosts
	/// until 400. Whether the player can pay is decided by BoosterOpen, which shows only affordable
	/// levels; this method just deducts.
	/// </summary>
	public void PurchaseBooster (int level)
	{
		if (level == 1) {
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentGold -= 20000;
			useBooster = true;
			if (useBooster) {
				StartCoroutine ("UseBooster", 200.0f);
				useBooster = false;
			}
		} else if (level == 2) {
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentDiamond -= 3;
			useBooster = true;
			if (useBooster) {
				StartCoroutine ("UseBooster", 400.0f);
				useBooster = false;
			}
		}
		ResetGoldAndGem ();
		BoosterCloseReally ();
	}

	IEnumerator UseBooster (float distance)
	{

		SoundManager.Instance.BoosterSound ();

		GameObject.FindGameObjectWithTag ("Harpoon").GetComponent<Collider2D> ().enabled = false;

		boosterFireParticle.transform.position = GameObject.Find ("BoosterPos").transform.position;



		booster = true;


		// Distance grows at shipSpeed per scaled second, so this scale makes it grow at 60 per
		// real second for any ship. For example, shipSpeed 5 gives a time scale of 12, and 5 × 12
		// = 60.
		Time.timeScale = 60 / shipSpeed;

		boosterLineParticle.SetActive (true);
		boosterFireParticle.SetActive (true);

		// moveDistance counts from the voyage start, so a level 1 boost bought at distance 0 lasts
		// until 200.
		while (moveDistance < distance) {
			yield return null;
		}

		// Restores the base scale; PlusTimeScale, called just below, reapplies the 2x toggle if it
		// is on and adds its usual 0.005.
		Time.timeScale = currentTimescale;
		SoundManager.Instance.StopSFX ();


		booster = false;


		PlusTimeScale ();


		// The particle objects are destroyed, not hidden, so their effect is available for only
		// one boost per scene load.
		Destroy (boosterLineParticle);
		Destroy (boosterFireParticle);
	}


	void ETCWeather ()
	{
		// Random.Range with integers excludes the upper bound, so r is 0 to 29. Each 30-second
		// call therefore has a 1-in-30 chance of snow and a 1-in-30 chance of leaves, with neither
		// during a boost.
		int r = Random.Range (0, 30);
		if (!booster && r == 0) {
			snow.Play ();
		} else if (!booster && r == 1) {
			fallingLeafs.Play ();
		}
	}


	public void BoosterButton ()
	{
		useBooster = true;
	}

	public void GameStart ()
	{
		// Ship 14 gives a damage bonus of 10 and ship 15 a heal bonus of 1; every other ship
		// resets both to 0.
		if (DataManager.Instance.equippedShipNum == 14) {
			shipBonusDamage = 10;
			shipBonusHeal = 0;
		} else if (DataManager.Instance.equippedShipNum == 15) {
			shipBonusDamage = 0;
			shipBonusHeal = 1;
		} else {
			shipBonusDamage = 0;
			shipBonusHeal = 0;
		}

		// Ships 2 and 8 raise the sell price. Ships 4 and 12 raise the treasure spawn rate
		// instead, and those two branches leave buff_increaseSellPriceByShip at its current value.
		if (DataManager.Instance.equippedShipNum == 2) {
			buff_increaseSellPriceByShip = 1.3f;
		} else if (DataManager.Instance.equippedShipNum == 8) {
			buff_increaseSellPriceByShip = 1.5f;
		} else if (DataManager.Instance.equippedShipNum == 4) {
			GameObject.Find ("Spawner").GetComponent<TreasureSpawner> ().buff_increaseSpawnRate = 1.2f;
		} else if (DataManager.Instance.equippedShipNum == 12) {
			GameObject.Find ("Spawner").GetComponent<TreasureSpawner> ().buff_increaseSpawnRate = 1.4f;
		} else {
			buff_increaseSellPriceByShip = 1f;
		}

		if (GameObject.Find ("HarpoonLine") != null) {
			GameObject.Find ("HarpoonLine").GetComponent<SpriteRenderer> ().enabled = true;
		}
		movieImage.SetActive (false);
		SoundManager.Instance.StartVoyageBGM ();
		main_TopUI.SetActive (false);
		ingame_TopUI.SetActive (true);
		Invoke ("BoosterOpen", 1.0f);
		startButton.SetActive (false);
		shopButton.SetActive (false);
		invenButton.SetActive (false);
		fishFarmButton.SetActive (false);
		shootButton.SetActive (true);
		// Asks the ship's child components to set up the harpoon and rope before the timers start.
		GameObject.FindGameObjectWithTag ("Ship").GetComponentInChildren<HumanController> ().SendMessage ("SetHarpoon");
		GameObject.FindGameObjectWithTag ("Ship").GetComponentInChildren<RopeController> ().SendMessage ("SetRope");
		gameStart = true;
		// All four timers run in scaled time, so the 2x toggle and the booster speed up fuel use,
		// distance, score and time-scale growth alike.
		InvokeRepeating ("ReduceGuage", consumeFuelSpeed, consumeFuelSpeed);
		InvokeRepeating ("CalculateDistance", 0.2f, 0.2f);
		InvokeRepeating ("PlusDistanceScore", 1.0f, 1.0f);
		InvokeRepeating ("PlusTimeScale", 3.0f, 3.0f);	
		// Cached for ClickShootButton, so an object tagged "Harpoon" must exist by now.
		currentHarpoon = GameObject.FindGameObjectWithTag ("Harpoon").GetComponent<HarpoonController> ();
		// This uses the same condition as SpawnPetFish; the pet is found by the default name Unity
		// gives a clone.
		if (DataManager.Instance.competeFishNum >= 0) {
			petEffect.Play ();
			GameObject.Find ("PetFish(Clone)").SendMessage ("StartPetFishBehavior");
		}
		changeSpeed.enabled = true;
		InvokeRepeating ("ETCWeather", 30.0f, 30.0f);

	}

	/// <summary>
	/// Each call raises the base scale by 0.005. After 60 scaled seconds, 20 calls add 0.1, and
	/// with the toggle on the scale becomes twice the new base.
	/// </summary>
	void PlusTimeScale ()
	{
		currentTimescale += 0.005f;
		if (change) {
			if (!booster)
				Time.timeScale = currentTimescale * 2f;
		} else {
			if (!booster)
				Time.timeScale = currentTimescale;
		}
	}

	bool change;
	/// <summary>
	/// Toggles between the base scale and double; during a boost it does nothing, so neither the
	/// flag nor the sprite changes.
	/// </summary>
	public void SpeedChange ()
	{
		SoundManager.Instance.ClickSound ();
		if (!booster) {
			if (!change) {
				changeSpeed.sprite = speedSprite [1];
				Time.timeScale = currentTimescale * 2f;
			} else {
				changeSpeed.sprite = speedSprite [0];
				Time.timeScale = currentTimescale;
			}
			change = !change;

		}
	}

	

	public void ResetScoreText()
	{
		ingame_scoreText.text = "SCORE: " + scoreValue;

	}

	/// <summary>
	/// Adds the truncated shipSpeed × 100, plus whole units of distance beyond 600, every second.
	/// For example, shipSpeed 2.5 at distance 650.4 adds 250 + 50 = 300.
	/// </summary>
	void PlusDistanceScore ()
	{
		scoreValue += (int)(shipSpeed * 100) + (int)Mathf.Max (0, moveDistance - 600);
		ResetScoreText ();
	}

	public void ClickShootButton ()
	{
		if (booster) {
			return;
		}
		currentHarpoon.Shoot ();
	}

	public void EnableHarpoonLine ()
	{
		if (GameObject.Find ("HarpoonLine") != null) {
			GameObject.Find ("HarpoonLine").GetComponent<SpriteRenderer> ().enabled = true;
		}
	}

	/// <summary>
	/// One flag for each milestone of 400, 700, 1000 and 1300, so each popup fires once per voyage.
	/// </summary>
	bool[] showDistanceAnim = new bool[4];
	void CalculateDistance ()
	{
		// Adding shipSpeed × 0.2 every 0.2 seconds gives shipSpeed per second of scaled time.
		moveDistance += shipSpeed * 0.2f;
		distanceText.text = "" + moveDistance.ToString ("f1") + "m";

	

		// The checks are independent, so if one tick crosses several milestones they all fire and
		// the text ends on the largest.
		if (moveDistance >= 400 && showDistanceAnim [0] == false) {
			showDistanceAnim [0] = true;
			distanceAnimText.text = "400m";
			distanceAnim.SetTrigger ("show");
		}
		if (moveDistance >= 700 && showDistanceAnim [1] == false) {
			showDistanceAnim [1] = true;
			distanceAnimText.text = "700m";
			distanceAnim.SetTrigger ("show");
		}
		if (moveDistance >= 1000  && showDistanceAnim [2] == false) {
			showDistanceAnim [2] = true;
			distanceAnimText.text = "1,000m";
			distanceAnim.SetTrigger ("show");
		}
		if (moveDistance >= 1300 && showDistanceAnim [3] == false) {
			showDistanceAnim [3] = true;
			distanceAnimText.text = "1,300m";
			distanceAnim.SetTrigger ("show");
		}
	}

	public void SetTotalCatchFishNum ()
	{
		totalCatchFishNum = totalCatchFishNum + 1;
		ingame_fishNumText.text = "" + totalCatchFishNum;
	}

	public void SetTotalBoxNum ()
	{
		catchBoxNum = catchBoxNum + 1;
		// The box counter stays hidden until the first box is caught.
		if (catchBoxNum > 0) {
			boxUI.SetActive (true);
			boxText.text = "" + catchBoxNum;
		}
	}

	#region 연료게이지 관련

	/// <summary>
	/// Each tick clamps overflow from heals, subtracts 1 unless the pet is invincible, requests
	/// special fuel at 30 or less, and ends the voyage at 0. With maxFuel 100 and consumeFuelSpeed
	/// 0.5, an untouched tank lasts 100 ticks, or 50 scaled seconds.
	/// </summary>
	void ReduceGuage ()
	{
		if (!booster) {
			if (DataManager.Instance.currentFuel > DataManager.Instance.maxFuel) {
				DataManager.Instance.currentFuel = DataManager.Instance.maxFuel;
			}

			if (!PetFishController.invincible) {
				DataManager.Instance.currentFuel = DataManager.Instance.currentFuel - 1;
			}


			// While fuel stays at or below 30, a new spawn request goes out every 10 seconds.
			if (DataManager.Instance.currentFuel <= 30 && !specialFuelSpawn) {
				specialFuelSpawn = true;
				Invoke ("ResetSpecialFuel", 10.0f);
				GameObject.Find ("Spawner").GetComponent<Spawner> ().SendMessage ("SpecialFuelSpawn");
			}
			// While the pet is invincible, fuel at zero does not end the voyage.
			if (DataManager.Instance.currentFuel <= 0 && !PetFishController.invincible) {
				DataManager.Instance.currentFuel = 0;
				ResetFuel ();
				if (!test)
					GameEnd ();
			}


			ResetFuel();
		}
	}

	void ResetSpecialFuel ()
	{
		specialFuelSpawn = false;
	}


	/// <summary>
	/// Marks every index with a catch as unlocked, including slots 100 to 102, so unlockBook must
	/// be at least as long as catchFishNum.
	/// </summary>
	void UpdateUnlockBook ()
	{
		for (int i = 0; i < catchFishNum.Length; i++) {
			if (catchFishNum [i] > 0) {
				DataManager.Instance.unlockBook [i] = true;

			}
		}
	}

	// 게임 종료 

	void GameEnd ()
	{
		// playNum is counted here, so the ad and cloud-save rules in GetHarpoonAndReGame see this
		// voyage.
		gameEnd = true;
		DataManager.Instance.playNum++;
		
		iTween.Stop (Camera.main.gameObject);
		changeSpeed.enabled = false;
		shootButton.SetActive (false);
		skillButton.GetComponent<Image>().enabled = false;
		touchButton.SetActive (false);
		SaveAndLoad.Instance.AddFishFarmGold ();
		SaveAndLoad.Instance.SaveTimeData ();
		gameStart = false;
		// Time is slowed rather than stopped because WaitForSeconds uses scaled time and would
		// never finish at 0; at 0.01, the 0.01-second wait takes about one real second.
		Time.timeScale = 0.01f;
		purchasedBoxByShop = false;

		// The farm label and prices are computed before the result panel opens.
		ResetTotalFishFarmNum ();
		CalculateResultGold ();
		resultDistanceText.text = "" + moveDistance.ToString ("#,##0") + "m";

		loadingPanel.SetActive (true);
		StartCoroutine (OpenResultPanel ());

		UpdateUnlockBook ();

		// A new record needs a strictly higher score; tying the best does not show the record
		// image.
		if(DataManager.Instance.bestScore < scoreValue)
		{
			DataManager.Instance.bestScore = scoreValue;
			newRecordImage.SetActive(true);
		}

		if(DataManager.Instance.bestDistance < moveDistance)
		{
			DataManager.Instance.bestDistance = moveDistance;
		}
		scoreResultText.text ="" + scoreValue;

	}

	IEnumerator OpenResultPanel ()
	{
		yield return new WaitForSeconds (0.01f);


		// Time is now fully stopped, and the rest of the result flow runs on UI input until
		// GetHarpoonAndReGame or GoToFishFarm.
		Time.timeScale = 0;
		Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur> ().enabled = true;




		loadingPanel.SetActive (false);

		result_fishNumText.text = "" + totalCatchFishNum;
		result_boxNumText.text = "" + catchBoxNum;

		result_scorePanel.SetActive(true);

	}



	/// <summary>
	/// Moves from the score panel to the sell screen, showing caught fish for sale and fish already
	/// in the farm.
	/// </summary>
	public void FishSellShopOpen ()
	{

		
		SoundManager.Instance.ClickSound ();

		
		result_fishbookButton.SetActive(true);
		result_scorePanel.SetActive(false);

		

		resultPanel.SetActive (true);

		

		// Loops over resultSellFish's length, so catchFishNum must be at least that long; null
		// slots are skipped, so those fish have no sell entry.
		for (int i = 0; i < resultSellFish.Length; i++) {
			if (catchFishNum [i] > 0) {
				if (resultSellFish [i] != null) {
					resultSellFish [i].SetActive (true);
					resultSellFishCountText [i].text = "x" + catchFishNum [i];
				}
			}
		}

		// Each farm fish gets one icon per unit; for example, 3 of fish 5 makes 3 copies.
		for (int i = 0; i < resultFarmFish.Length; i++) {
			if (DataManager.Instance.FishFarmNum [i] > 0) {
				if (resultFarmFish [i] != null) {
					for (int j = 0; j < DataManager.Instance.FishFarmNum [i]; j++) {
						GameObject temp = Instantiate (resultFarmFish [i]);
						temp.transform.SetParent (resultFarmFishSet);
						temp.transform.localScale = new Vector3 (1, 1, 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// Relies on CalculateResultGold having run after the last change, which both move-button
	/// handlers do.
	/// </summary>
	public void SellFish ()
	{
		SoundManager.Instance.GetGoldSound ();
		DataManager.Instance.currentGold += totalFishPrice;
		resultPanel.SetActive (false);

		GetHarpoonAndReGame ();


	}

	/// <summary>
	/// Only requests the ad; the doubled gold arrives when SuccessSellFishByAd is called.
	/// </summary>
	public void SellFishByAd ()
	{

		GameObject.Find("AdsManager").SendMessage("ShowRewardedMultipleAd");
		

	}

	public void SuccessSellFishByAd ()
	{
		SoundManager.Instance.GetGoldSound ();
		DataManager.Instance.currentGold += totalFishPrice * 2;
		resultPanel.SetActive (false);

		GetHarpoonAndReGame ();





	}

	/// <summary>
	/// Resets the box panel. Then either presents the next harpoon box, checking slots 100, 101 and
	/// 102 in that order, or, when no boxes remain and none were bought in the shop, saves and
	/// reloads scene 0.
	/// </summary>
	public void GetHarpoonAndReGame ()
	{
		ResetGoldAndGem ();
		resultHarpoon.SetActive (false);
		result_harpoon_confirmButton.SetActive (false);
		result_harpoon_effect_already.SetActive (false);
		result_harpoon_effect_first.SetActive (false);

		harpoonImage.SetActive (false);
		SoundManager.Instance.ClickSound ();

		// 작살 획득하기
		if (catchFishNum [100] > 0 || catchFishNum [101] > 0 || catchFishNum [102] > 0) {
			if (catchFishNum [100] > 0) {
				boxImage.sprite = boxSprite[0];
			} else if (catchFishNum [101] > 0) {
				boxImage.sprite = boxSprite[1];
			} else if (catchFishNum [102] > 0) {
				boxImage.sprite = boxSprite[2];
			}
			ShowResultHarpoonPanel ();
		} else if (!purchasedBoxByShop) {
			// If the equipped pet's farm count has reached zero, the pet is unequipped so
			// SpawnPetFish skips it next voyage.
			if (DataManager.Instance.competeFishNum >= 0 && DataManager.Instance.FishFarmNum [DataManager.Instance.competeFishNum] <= 0) {
				DataManager.Instance.competeFishNum = -1;
			}

			// Time.timeScale persists across scene loads, so it must be restored before loading
			// scene 0.
			Time.timeScale = 1;
			SaveAndLoad.Instance.Save ();
			if (DataManager.Instance.playNum > 3) {
				GPGSManager.Instance.SaveCloud ();
			}
			// Ads show after even-numbered plays from 4 to 14, since 15 is odd, and after every
			// play past 15. For example, plays 6 and 16 show one, and play 7 does not.
			if (DataManager.Instance.playNum > 3 && DataManager.Instance.playNum % 2 == 0 && DataManager.Instance.playNum <= 15) {
				GameObject.Find ("AdmobManager").GetComponent<AdmobManager> ().ShowAdmob ();
			} else if (DataManager.Instance.playNum > 15) {
				GameObject.Find ("AdmobManager").GetComponent<AdmobManager> ().ShowAdmob ();
			}
			SceneManager.LoadScene (0, LoadSceneMode.Single);
		} else {
			resultHarpoon.SetActive (false);
		}
	}

	void HarpoonAcceptTextSet()
	{
		if (Application.systemLanguage == SystemLanguage.Korean) {
			harpoonAcceptText.text = "받기";
		}
		else{
			harpoonAcceptText.text = "Get";
		}
	}

	/// <summary>
	/// Lowers the displayed box count and turns on the box's animation and button so
	/// ClickHarpoonBox can open it; the box's catchFishNum slot is consumed later by
	/// SetResultHarpoon.
	/// </summary>
	public void ShowResultHarpoonPanel ()
	{
		SoundManager.Instance.HarpoonIntroSound ();


		catchBoxNum--;
		boxText.text = "" + catchBoxNum;

		resultHarpoon.SetActive (true);
		box_backEffect.GetComponent<Animator> ().enabled = true;
		if (box_backEffect.GetComponent<iTween> () != null) {
			box_backEffect.GetComponent<iTween> ().enabled = true;
		}
		box_backEffect.GetComponent<Button> ().enabled = true;

	}

	/// <summary>
	/// Disabling the Button first stops further taps from opening the same box twice.
	/// </summary>
	public void ClickHarpoonBox ()
	{
		box_backEffect.GetComponent<Animator> ().enabled = false;
		if (box_backEffect.GetComponent<iTween> () != null)
			box_backEffect.GetComponent<iTween> ().enabled = false;
		box_backEffect.GetComponent<Button> ().enabled = false;
		SetResultHarpoon ();

	}

	/// <summary>
	/// Gems given for a harpoon already owned: 1 to 7 give 1, 8 to 11 give 2, 12 to 17 give 3, 18
	/// to 21 give 5, and any other number gives 1. For example, a repeat of harpoon 15 gives 3
	/// gems.
	/// </summary>
	int ReplaceHarpoonToGem (int num)
	{
		if (num >= 1 && num <= 3) {
			return 1;
		} else if (num >= 4 && num <= 7) {
			return 1;
		} else if (num >= 8 && num <= 11) {
			return 2;
		} else if (num >= 12 && num <= 17) {

			return 3;
		} else if (num >= 18 && num <= 21) {

			return 5;

		} 

		return 1;

	}

	/// <summary>
	/// Draws a harpoon for the first box slot with a count. A new harpoon is marked owned and gets
	/// the first-time effect, while a repeat is converted to gems; either way one box of that slot
	/// is consumed.
	/// </summary>
	public void SetResultHarpoon ()
	{

		
		int probabilityNum;

		if (catchFishNum [100] > 0) {
			
			probabilityNum = GameObject.Find ("ShopManager").GetComponent<NewShopManager> ().SetHarpoonProbability (100);

			if (DataManager.Instance.getHarpoon [probabilityNum] == false) {
				SoundManager.Instance.AchieveHarpoonSound ();
				DataManager.Instance.getHarpoon [probabilityNum] = true;
				OpenResultHarpoonEffectFirst ();
			} else {
				SoundManager.Instance.AchieveHarpoonSound ();
				int returnNum = ReplaceHarpoonToGem (probabilityNum);
				replaceGemText.text = "x"+returnNum;
				DataManager.Instance.currentDiamond += returnNum;
				OpenResultHarpoonEffectAlready ();
			}


			// The drawn number indexes both getHarpoon and harpoonSprite, so both must cover every
			// value SetHarpoonProbability can return.
			harpoonImage.GetComponent<Image> ().sprite = harpoonSprite [probabilityNum];
			// Once slots 100 to 102 all reach zero, the next GetHarpoonAndReGame call takes the
			// save-and-reload branch.
			catchFishNum [100] -= 1;
			
		}
		else if (catchFishNum [101] > 0) {
			
			probabilityNum = GameObject.Find ("ShopManager").GetComponent<NewShopManager> ().SetHarpoonProbability (101);

			if (DataManager.Instance.getHarpoon [probabilityNum] == false) {
				SoundManager.Instance.AchieveHarpoonSound ();
				DataManager.Instance.getHarpoon [probabilityNum] = true;
				OpenResultHarpoonEffectFirst ();
			} else {
				SoundManager.Instance.AchieveHarpoonSound ();
				int returnNum = ReplaceHarpoonToGem (probabilityNum);
				replaceGemText.text = "x"+returnNum;
				DataManager.Instance.currentDiamond += returnNum;
				OpenResultHarpoonEffectAlready ();
			}


			harpoonImage.GetComponent<Image> ().sprite = harpoonSprite [probabilityNum];
			catchFishNum [101] -= 1;
			
		}
		else if (catchFishNum [102] > 0) {
			probabilityNum = GameObject.Find ("ShopManager").GetComponent<NewShopManager> ().SetHarpoonProbability (102);

			if (DataManager.Instance.getHarpoon [probabilityNum] == false) {
				SoundManager.Instance.AchieveHarpoonSound ();
				DataManager.Instance.getHarpoon [probabilityNum] = true;
				OpenResultHarpoonEffectFirst ();
			} else {
				SoundManager.Instance.AchieveHarpoonSound ();
				int returnNum = ReplaceHarpoonToGem (probabilityNum);
				replaceGemText.text = "x"+returnNum;
				DataManager.Instance.currentDiamond += returnNum;
				OpenResultHarpoonEffectAlready ();
			}


			harpoonImage.GetComponent<Image> ().sprite = harpoonSprite [probabilityNum];
			catchFishNum [102] -= 1;
			
		}
		// SetNativeSize resizes the image to the drawn harpoon's sprite.
		harpoonImage.GetComponent<Image> ().SetNativeSize ();
		harpoonImage.SetActive (true);


	}

	void OpenResultHarpoonEffectFirst()
	{
		result_harpoon_confirmButton.SetActive (true);
		result_harpoon_effect_first.SetActive (true);
	}

	void OpenResultHarpoonEffectAlready()
	{
		result_harpoon_confirmButton.SetActive (true);
		result_harpoon_effect_already.SetActive (true);
	}


	/// <summary>
	/// Moves one fish from the sale list into the farm. During the result tutorial num is ignored
	/// and fish 22 is always moved, with no capacity check.
	/// </summary>
	public void SellFishButtonClick (int num)
	{

		// 튜토리얼도중이면 해파리만 판매가능하도록하기
		if (DataManager.Instance.resultTutorialEnd == false) {
			GameObject.Find ("TutorialManager").SendMessage ("SelectSellFishTutorial");
			SoundManager.Instance.ClickSound ();
			// A count below 2 means this click moves the last one, as when 1 goes to 0, so the
			// entry is hidden.
			if (catchFishNum [22] < 2) {
				resultSellFish [22].SetActive (false);
			}
			catchFishNum [22] -= 1;
			DataManager.Instance.FishFarmNum [22] += 1;
			ResetTotalFishFarmNum ();

			resultSellFishCountText [22].text = "x" + catchFishNum [22];

			GameObject temp = Instantiate (resultFarmFish [22]);
			temp.transform.SetParent (resultFarmFishSet);
			temp.transform.localScale = new Vector3 (1, 1, 1);
			CalculateResultGold ();
		} else {


			// A full farm, by the same comparison that colours the label red, refuses the move
			// with an alert.
			if (DataManager.Instance.currentTotalFishFarmNum >= DataManager.Instance.maxTotalFishFarmNum) {
				resultFishfarmBGAnim.SetTrigger("RedAlert");
				SoundManager.Instance.ErrorSound();
				return;
			}

			SoundManager.Instance.ClickSound();
			if (catchFishNum [num] < 2) {
				resultSellFish [num].SetActive (false);
			}
			catchFishNum [num] -= 1;
			DataManager.Instance.FishFarmNum [num] += 1;
			ResetTotalFishFarmNum ();

			resultSellFishCountText [num].text = "x" + catchFishNum [num];

			GameObject temp = Instantiate (resultFarmFish [num]);
			temp.transform.SetParent (resultFarmFishSet);
			temp.transform.localScale  = new Vector3 (1, 1, 1);
			CalculateResultGold ();


		}
	}

	/// <summary>
	/// The reverse move takes one fish out of the farm back to the sale list. The farm count is
	/// floored at 0, and a hidden sale entry is shown again.
	/// </summary>
	public void FarmFishButtonClick (int num)
	{
		SoundManager.Instance.ClickSound ();

		catchFishNum [num] += 1;
		DataManager.Instance.FishFarmNum [num] -= 1;
		if(DataManager.Instance.FishFarmNum [num] <= 0)
		{
			DataManager.Instance.FishFarmNum [num] = 0;
		}
		ResetTotalFishFarmNum ();

		if (resultSellFish [num].activeSelf == false) {
			resultSellFish [num].SetActive (true);
		}


		resultSellFishCountText [num].text = "x" + catchFishNum [num];



		
		CalculateResultGold ();
	}

	/// <summary>
	/// Base price is the sum of count × fishPrice. Each buff adds base × (multiplier - 1),
	/// truncated, so the bonuses add rather than compound. For example, a base of 1000 with buffs
	/// 1.2 and 1.3 gives 1000 + 200 + 300 = 1500, not 1560.
	/// </summary>
	void CalculateResultGold ()
	{

		int originalGold = 0;
		int bonusFishPriceByFish = 0;
		int bonusFishPriceByShip = 0;	
		totalFishPrice = 0;
		for (int i = 0; i < catchFishNum.Length; i++)

		{
			originalGold += catchFishNum [i] * fishbookManager.fishPrice [i];
		}

		totalFishPrice = originalGold;



		if (buff_increaseSellPrice > 1 && buff_increaseSellPriceByShip > 1) {
			bonusFishPriceByFish = (int)(originalGold * (buff_increaseSellPrice - 1));
			bonusFishPriceByShip = (int)(originalGold * (buff_increaseSellPriceByShip - 1));
			totalFishPrice = originalGold + bonusFishPriceByFish + bonusFishPriceByShip;

		} else if (buff_increaseSellPrice > 1 && buff_increaseSellPriceByShip == 1) {
			bonusFishPriceByFish = (int)(originalGold * (buff_increaseSellPrice - 1));
			totalFishPrice = originalGold + bonusFishPriceByFish;
		} else if (buff_increaseSellPrice == 1 && buff_increaseSellPriceByShip > 1) {
			bonusFishPriceByShip = (int)(originalGold * (buff_increaseSellPriceByShip - 1));
			totalFishPrice = originalGold + bonusFishPriceByShip;
		}

		// With no bonus the plain total is shown. Otherwise the base and the bonus are shown apart
		// in green rich text, and the second label doubles both for the ad-sell price.
		if (bonusFishPriceByFish == 0 && bonusFishPriceByShip == 0) {
			totalGoldText.text = "" + totalFishPrice.ToString ("#,##0");
			totalGold2Text.text = "" + (totalFishPrice * 2).ToString ("#,##0");

		} else {
			totalGoldText.text = "" + originalGold.ToString ("#,##0") + "<color=#00ff00ff>(+" + (bonusFishPriceByFish+bonusFishPriceByShip) + ")</color>";
			totalGold2Text.text = "" + (originalGold * 2).ToString ("#,##0") + "<color=#00ff00ff>(+" + ((bonusFishPriceByFish+bonusFishPriceByShip)*2) + ")</color>";
			Debug.Log("bonusFishPriceByFish :"+bonusFishPriceByFish);
			Debug.Log("bonusFishPriceByShip :"+bonusFishPriceByShip);
		}


	}

	public void ResetGoldAndGem ()
	{
		goldText.text = "" + DataManager.Instance.currentGold.ToString ("#,##0");
		gemText.text = "" + DataManager.Instance.currentDiamond.ToString ("#,##0");
	}

	/// <summary>
	/// Clamps any overflow, then fills the gauge as current divided by max; for example, 45 of 100
	/// gives 0.45.
	/// </summary>
	public void ResetFuel ()
	{
		if (DataManager.Instance.currentFuel > DataManager.Instance.maxFuel) {
			DataManager.Instance.currentFuel = DataManager.Instance.maxFuel;
		}	
		FuelGuage.fillAmount = (float)DataManager.Instance.currentFuel / DataManager.Instance.maxFuel;

		currentFuelText.text = "" + DataManager.Instance.currentFuel + "/" + DataManager.Instance.maxFuel;
	}

	void ResetMainFuelText ()
	{
		main_fuelText.text = "" + DataManager.Instance.currentFuel + "/" + DataManager.Instance.maxFuel;

	}

	/// <summary>
	/// Shows the fuel change with its sign; a zero change shows nothing and skips the animation.
	/// </summary>
	public void GetItemText ()
	{
		if (fuelTextValue > 0) {
			getItemFuelText.text = "+" + fuelTextValue;
		} else if (fuelTextValue == 0) {
			return;
		} else if (fuelTextValue < 0) {
			getItemFuelText.text = "" + fuelTextValue;
		}
		getItemTextSetAnim.SetTrigger ("GetItem");
	}

	public void GetScoreText ()
	{
		getItemTextSetAnim.SetTrigger ("GetScore");
	}

	/// <summary>
	/// Recounts the farm, then writes the label in Korean or English. The count turns red when the
	/// farm is at or over capacity, the same condition SellFishButtonClick refuses on.
	/// </summary>
	void ResetTotalFishFarmNum ()
	{
		CalculateFishFarmNum ();
		if (DataManager.Instance.currentTotalFishFarmNum < DataManager.Instance.maxTotalFishFarmNum) {
			if (Application.systemLanguage == SystemLanguage.Korean) {
				totalFishFarmNumText.text = "양식장 물고기 ("+DataManager.Instance.currentTotalFishFarmNum + "/" +DataManager.Instance.maxTotalFishFarmNum+") <size=25>물고기는 양식장에서 골드를 생산합니다</size>";
			} else {
				totalFishFarmNumText.text = "Fish on the fish farm ("+DataManager.Instance.currentTotalFishFarmNum + "/" +DataManager.Instance.maxTotalFishFarmNum+") <size=25>Fishes earn gold in the fish farm</size>";
			}
		} else {
			if (Application.systemLanguage == SystemLanguage.Korean) {
				totalFishFarmNumText.text = "양식장 물고기 <color=#ff0000ff>("+DataManager.Instance.currentTotalFishFarmNum + "/" +DataManager.Instance.maxTotalFishFarmNum+")</color> <size=25>물고기는 양식장에서 골드를 생산합니다</size>";
			} else {
				totalFishFarmNumText.text = "Fish on the fish farm <color=#ff0000ff>("+DataManager.Instance.currentTotalFishFarmNum + "/" +DataManager.Instance.maxTotalFishFarmNum+")</color> <size=25>Fishes earn gold in the fish farm</size>";
			}

		}

	}

	/// <summary>
	/// Negative counts are reset to 0 while summing, so the total never subtracts.
	/// </summary>
	void CalculateFishFarmNum ()
	{
		DataManager.Instance.currentTotalFishFarmNum = 0;
		for (int i = 0; i < DataManager.Instance.FishFarmNum.Length; i++) {
			if (DataManager.Instance.FishFarmNum [i] < 0) {
				DataManager.Instance.FishFarmNum [i] = 0; 
			}
			DataManager.Instance.currentTotalFishFarmNum = DataManager.Instance.currentTotalFishFarmNum + DataManager.Instance.FishFarmNum [i];
		}
	}

	/// <summary>
	/// Banks farm gold, saves and loads scene 1.
	/// </summary>
	public void GoToFishFarm ()
	{
		SoundManager.Instance.ClickSound ();
		gameStart = false;
		SaveAndLoad.Instance.AddFishFarmGold ();
		SaveAndLoad.Instance.Save ();
		loadingPanel.SetActive (true);
		SceneManager.LoadScene (1);		
	}
	#endregion


	/// <summary>
	/// Copies maxFuel into DataManager and speed and fuel interval into the statics from
	/// shipInfo[shipNum] for 0 to 15; any other number uses entry 0. SetFuelMax must follow for the
	/// tank to match the new maximum.
	/// </summary>
	void SetShipInfo (int shipNum)
	{

		
		switch (shipNum) {
		case 0:
			// 최대 연료량 
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [0].maxFuel;
			
			shipSpeed = shipAndHarpoonInfo.shipInfo [0].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [0].consumeFuelSpeed;
			break;
		case 1:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [1].maxFuel;
			
			shipSpeed = shipAndHarpoonInfo.shipInfo [1].shipSpeed;
			
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [1].consumeFuelSpeed;
			break;
			
		case 2:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [2].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [2].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [2].consumeFuelSpeed;
			break;
		case 3:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [3].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [3].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [3].consumeFuelSpeed;
			break;
		case 4:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [4].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [4].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [4].consumeFuelSpeed;
			break;
		case 5:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [5].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [5].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [5].consumeFuelSpeed;
			break;
		case 6:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [6].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [6].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [6].consumeFuelSpeed;
			break;
		case 7:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [7].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [7].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [7].consumeFuelSpeed;
			break;
		case 8:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [8].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [8].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [8].consumeFuelSpeed;
			break;
		case 9:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [9].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [9].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [9].consumeFuelSpeed;
			break;
		case 10:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [10].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [10].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [10].consumeFuelSpeed;
			break;
		case 11:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [11].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [11].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [11].consumeFuelSpeed;
			break;
		case 12:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [12].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [12].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [12].consumeFuelSpeed;
			break;
		case 13:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [13].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [13].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [13].consumeFuelSpeed;
			break;
		case 14:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [14].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [14].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [14].consumeFuelSpeed;
			break;
		case 15:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [15].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [15].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [15].consumeFuelSpeed;
			break;	
	
		default:
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [0].maxFuel;
			shipSpeed = shipAndHarpoonInfo.shipInfo [0].shipSpeed;
			consumeFuelSpeed = shipAndHarpoonInfo.shipInfo [0].consumeFuelSpeed;
			break;
		}

	}

	void SpawnPetFish ()
	{
		// Only when a pet is equipped: it is parented to the ship at local (-2.5, -1), and its
		// sprite is picked by competeFishNum.
		if (DataManager.Instance.competeFishNum >= 0) {
			GameObject petFishObj = Instantiate (petFish, Vector3.zero, Quaternion.identity);
			petEffect = petFishObj.GetComponentInChildren<ParticleSystem> ();
			petFishObj.transform.SetParent (GameObject.FindGameObjectWithTag ("Ship").transform);
			petFishObj.transform.localPosition = new Vector3 (-2.5f, -1f, 0);
			petFishObj.GetComponent<SpriteRenderer> ().sprite = petFishSprite [DataManager.Instance.competeFishNum];
			petFishObj.GetComponent<SpriteRenderer> ().sortingLayerName = "unit";
		}
	}

	void HealingHeart ()
	{
		SoundManager.Instance.HealHeartSound ();
		fuelTextValue = petFishHealValue;
		// The heal can push fuel above the maximum; ReduceGuage and ResetFuel clamp it on their
		// next run.
		DataManager.Instance.currentFuel += petFishHealValue;
		GetItemText ();
	}		
}
