/*
 * Runs the shop and inventory screens. It fills their panels from the shared DataManager state,
 * equips ships and harpoons, and sells ships, three leveled upgrades, gold packs and harpoon boxes
 * by writing each change into DataManager. Balance and fuel changes are passed to other scene
 * objects by SendMessage: to gameManager if assigned, otherwise to an object named FishFarmManager
 * if one is found. Harpoon boxes take three calls in order: a purchase charges diamonds and
 * records the box, a click on the box rolls and grants the harpoon, and closing redraws the
 * balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewShopManager : MonoBehaviour {

	/// <summary>
	/// Upgrade level caps. While the level is below the cap, the explanation texts read capacity
	/// and damage arrays at level + 1, so those arrays need cap + 1 entries.
	/// </summary>
	public const int MaxBottleLevel = 7;
	public const int MaxFishFarmLevel = 7;
	public const int MaxAttackDamageLevel = 6;

	/// <summary>
	/// Count of purchased ships, recomputed by InventorySetting to size the ship list.
	/// </summary>
	private int ownedShipNum = 0;
	public RectTransform shipList;
	/// <summary>
	/// gameManager is optional. When it is unset, messages go to scene objects found by name
	/// instead, and closing refreshes fuel rather than respawning.
	/// </summary>
	public GameObject gameManager, shopAndInventory, inventory, inventory_shipScrollRect, inventory_harpoonScrollRect;
	public Image inventory_profile_ship, inventory_profile_harpoon;
	public GameObject shop, shop_shipScrollRect, shop_upgradeScrollRect, shop_harpoonBoxScrollRect, shop_gemScrollRect;
	/// <summary>
	/// Indexed by ship or harpoon number, so position i in each ship array must belong to the same
	/// ship, and likewise for harpoons.
	/// </summary>
	public GameObject[] inventory_ship, inventory_ship_equippedPanel, inventory_ship_informationPanel, inventory_harpoon_equippedPanel, inventory_harpoon_informationPanel, inventory_harpoon_informationButton;
	public Image[] inventory_ship_Image, inventory_harpoon_Image;
	public Button[] inventory_harpoon_Button;
	public Sprite inventory_normal_bg, inventory_activeInfo_bg;

	/// <summary>
	/// Indexed by harpoon number; harpoonDisableSprite gives the icon used for harpoons not yet
	/// owned.
	/// </summary>
	public Sprite[] shipSprite, harpoonSprite, harpoonDisableSprite;
	public GameObject[] shop_ship_purchaseButton;
	public Text[] shop_ship_price_text;
	public GameObject[] shop_upgrade_purchaseButton;
	public Text[] shop_upgrade_price_text;
	public Text[] shop_upgrade_explanation_text;
	public GameObject[] shipNewImage, harpoonNewImage;
	public Image[] leftTapButtonSet;
	public Sprite selectedButtonSprite, deselectedButtonSprite;
	/// <summary>
	/// shipPrice is indexed by ship number; the upgrade price and value tables are indexed by
	/// upgrade level.
	/// </summary>
	public int[] shipPrice, bottlePrice, bottleCapacity, fishfarmPrice, fishfarmCapacity, attackDamagePrice, attackDamage;

	/// <summary>
	/// Set in Awake; SetShipInfo reads each ship's maxFuel from it.
	/// </summary>
	private ShipAndHarpoonInfo shipAndHarpoonInfo;

	public GameObject resultHarpoon;
	public GameObject result_harpoon_confirmButton;
	public GameObject result_harpoon_effect_already;
	public GameObject result_harpoon_effect_first;
	public GameObject harpoonImage;
	public GameObject box_backEffect;
	public Image boxImage;
	public Sprite[] boxSprite;
	public Text replaceGemText;

	/// <summary>
	/// Box recorded by the last successful PurchaseHarpoonBox, or -1 when no box is waiting.
	/// SetResultHarpoon sets it back to -1 after each roll.
	/// </summary>
	private int purchaseBoxNum = -1;

	/// <summary>
	/// Toggles the info panel of harpoon num. Opening switches the slot to the info background,
	/// hides its icon, equipped marker and new badge, and clears the badge flag. Closing restores
	/// the slot and then calls SwapHarpoon with the equipped harpoon. That call brings the marker
	/// back, because SwapHarpoon only shows the marker of a slot whose info panel is closed. It
	/// also plays a second click sound.
	/// </summary>
	public void HarpoonInformationOpenAndClose(int num)
	{
		SoundManager.Instance.ClickSound ();

		if (!inventory_harpoon_informationPanel [num].activeSelf) {
			inventory_harpoon_Button [num].GetComponent<Image>().sprite = inventory_activeInfo_bg;
			inventory_harpoon_Image [num].enabled = false;
			inventory_harpoon_equippedPanel [num].SetActive (false);
			DataManager.Instance.getHarpoonNewImage [num] = false;
			harpoonNewImage [num].SetActive (false);
			inventory_harpoon_informationPanel[num].SetActive (true);
		}
		else {
			inventory_harpoon_Button[num].GetComponent<Image>().sprite = inventory_normal_bg;
			inventory_harpoon_Image [num].enabled = true;
			inventory_harpoon_informationPanel[num].SetActive (false);
			SwapHarpoon (DataManager.Instance.equippedHarpoonNum);
		}
	}

	/// <summary>
	/// Ship version of the same toggle. On close, SwapShip also re-sends ChangeShipInfo, or
	/// refreshes fuel when there is no game manager.
	/// </summary>
	public void ShipInformationOpenAndClose(int num)
	{
		SoundManager.Instance.ClickSound ();

		if (!inventory_ship_informationPanel [num].activeSelf) {
			inventory_ship[num].GetComponent<Image>().sprite = inventory_activeInfo_bg;
			inventory_ship_Image [num].enabled = false;
			inventory_ship_equippedPanel [num].SetActive (false);
			DataManager.Instance.purchasedShipNewImage [num] = false;
			shipNewImage [num].SetActive (false);
			inventory_ship_informationPanel[num].SetActive (true);
		}
		else {
			inventory_ship[num].GetComponent<Image>().sprite = inventory_normal_bg;
			inventory_ship_Image [num].enabled = true;
			inventory_ship_informationPanel[num].SetActive (false);
			SwapShip (DataManager.Instance.equippedShipNum);
		}
	}

	/// <summary>
	/// Resets both screens to their first page: the ship list in the inventory and the ship page in
	/// the shop. Tab buttons 0 and 4 are both marked selected, so leftTapButtonSet needs at least
	/// five entries. SetNativeSize runs after the sprite changes so each button takes the size of
	/// its new sprite.
	/// </summary>
	private void InitialWindow()
	{
		inventory_shipScrollRect.SetActive (true);
		inventory_harpoonScrollRect.SetActive (false);
		shop_shipScrollRect.SetActive (true);
		shop_upgradeScrollRect.SetActive (false);
		shop_harpoonBoxScrollRect.SetActive (false);
		shop_gemScrollRect.SetActive (false);
		for (int i = 0; i < leftTapButtonSet.Length; i++) {
			leftTapButtonSet [i].sprite = deselectedButtonSprite;
		}
		leftTapButtonSet [0].sprite = selectedButtonSprite;
		leftTapButtonSet [4].sprite = selectedButtonSprite;
		for (int i = 0; i < leftTapButtonSet.Length; i++) {
			leftTapButtonSet [i].SetNativeSize ();
		}
	}

	/// <summary>
	/// Marks only tab button num as selected. It changes sprites only; the matching page is
	/// switched by the Shop_ and Inventory_ button methods.
	/// </summary>
	public void LeftTapButtonControl(int num)
	{
		for (int i = 0; i < leftTapButtonSet.Length; i++) {
			leftTapButtonSet [i].sprite = deselectedButtonSprite;
		}
		leftTapButtonSet [num].sprite = selectedButtonSprite;
		for (int i = 0; i < leftTapButtonSet.Length; i++) {
			leftTapButtonSet [i].SetNativeSize ();
		}
	}

	// Use this for initialization
	void Awake () {
		// Needs a scene object named InfoManager. GameObject.Find returns null when none exists,
		// and GetComponent then throws.
		shipAndHarpoonInfo = GameObject.Find ("InfoManager").GetComponent<ShipAndHarpoonInfo>();
	}
	/// <summary>
	/// Fills price and upgrade texts once at start; after that, the purchase methods rewrite them.
	/// </summary>
	void Start () {
		ShopPriceSetting ();
	}

	/// <summary>
	/// Both sides are rebuilt before either is shown, so a later switch with ShopButton or
	/// InventoryButton starts from current data.
	/// </summary>
	public void OpenShop () {
		InventorySetting ();
		ShopSetting ();
		shopAndInventory.SetActive (true);
		inventory.SetActive (false);
		shop.SetActive (true);
	}

	public void OpenInventory () {
		InventorySetting ();
		ShopSetting ();
		shopAndInventory.SetActive (true);
		inventory.SetActive (true);
		shop.SetActive (false);
	}

	/// <summary>
	/// Respawns, or refreshes fuel, before hiding, so the ship and harpoon chosen in the inventory
	/// take effect on close.
	/// </summary>
	public void CloseInventoryAndShop() {
		InstantiateShipAndHarpoon ();
		SoundManager.Instance.ClickSound ();
		shopAndInventory.SetActive (false);
		inventory.SetActive (false);
		shop.SetActive (false);
	}

	public void Inventory_ShipButton () {
		SoundManager.Instance.ClickSound ();
		inventory_shipScrollRect.SetActive (true);
		inventory_harpoonScrollRect.SetActive (false);
	}

	public void Inventory_HarpoonButton () {
		SoundManager.Instance.ClickSound ();
		inventory_shipScrollRect.SetActive (false);
		inventory_harpoonScrollRect.SetActive (true);
	}

	public void Shop_ShipButton () {
		SoundManager.Instance.ClickSound ();
		shop_upgradeScrollRect.SetActive (false);
		shop_shipScrollRect.SetActive (true);
		shop_harpoonBoxScrollRect.SetActive (false);
		shop_gemScrollRect.SetActive (false);
	}

	public void Shop_UpgradeButton () {
		SoundManager.Instance.ClickSound ();
		shop_upgradeScrollRect.SetActive (true);
		shop_shipScrollRect.SetActive (false);
		shop_harpoonBoxScrollRect.SetActive (false);
		shop_gemScrollRect.SetActive (false);
	}

	public void Shop_HarpoonBoxButton () {
		SoundManager.Instance.ClickSound ();
		shop_harpoonBoxScrollRect.SetActive (true);
		shop_shipScrollRect.SetActive (false);
		shop_upgradeScrollRect.SetActive (false);
		shop_gemScrollRect.SetActive (false);
	}

	public void Shop_DiamondButton () {
		SoundManager.Instance.ClickSound ();
		shop_gemScrollRect.SetActive (true);
		shop_shipScrollRect.SetActive (false);
		shop_upgradeScrollRect.SetActive (false);
		shop_harpoonBoxScrollRect.SetActive (false);
	}

	/// <summary>
	/// Equips ship shipNum, clears its new flag and updates the profile image and equipped markers.
	/// </summary>
	public void SwapShip(int shipNum) {
		SoundManager.Instance.ClickSound ();
		DataManager.Instance.purchasedShipNewImage [shipNum] = false;
		// Pivot is the sprite's pivot in pixels divided by its rect size, so the image keeps the
		// sprite's anchor: a 200 by 100 sprite with pivot (100, 20) gives (0.5, 0.2).
		inventory_profile_ship.rectTransform.pivot = new Vector2 (shipSprite [shipNum].pivot.x / shipSprite [shipNum].textureRect.width, shipSprite [shipNum].pivot.y / shipSprite [shipNum].textureRect.height);
		inventory_profile_ship.sprite = shipSprite [shipNum];
		inventory_profile_ship.SetNativeSize ();
		DataManager.Instance.equippedShipNum = shipNum;
		// Hides every marker, then shows this ship's marker only when its info panel is closed.
		for (int i = 0; i < inventory_ship_equippedPanel.Length; i++)
		{
			inventory_ship_equippedPanel [i].SetActive (false);
		}
		if (!inventory_ship_informationPanel [shipNum].activeSelf) {
			inventory_ship_equippedPanel [shipNum].SetActive (true);
		}
		// With a game manager, ship stats are updated by message; without one, maxFuel is set here
		// and the fuel gauge is reset.
		if (gameManager != null) {
			gameManager.SendMessage ("ChangeShipInfo");
		} else  {
			SetShipFuel ();
		}
	}

	/// <summary>
	/// Harpoon counterpart of SwapShip. It sends no message, so the spawned harpoon changes only
	/// when InstantiateShipAndHarpoon runs on close.
	/// </summary>
	public void SwapHarpoon(int harpoonNum) {
		SoundManager.Instance.ClickSound ();
		DataManager.Instance.getHarpoonNewImage [harpoonNum] = false;
		inventory_profile_harpoon.sprite = harpoonSprite[harpoonNum];
		inventory_profile_harpoon.SetNativeSize ();
		DataManager.Instance.equippedHarpoonNum = harpoonNum;
		for (int i = 0; i < inventory_harpoon_equippedPanel.Length; i++)
		{
			inventory_harpoon_equippedPanel [i].SetActive (false);
		}
		if (!inventory_harpoon_informationPanel [harpoonNum].activeSelf) {
			inventory_harpoon_equippedPanel [harpoonNum].SetActive (true);
		}
	}

	/// <summary>
	/// With a game manager, the tagged ship and harpoon are destroyed and spawned again by message,
	/// which picks up the equipped numbers. FindGameObjectWithTag returns one object per call, so
	/// one of each is replaced.
	/// </summary>
	private void InstantiateShipAndHarpoon ()
	{
		if (gameManager != null) {
			Destroy (GameObject.FindGameObjectWithTag ("Ship"));
			gameManager.SendMessage ("SpawnShip");
			Destroy (GameObject.FindGameObjectWithTag ("Harpoon"));
			gameManager.SendMessage ("SpawnHarpoon");
		} else {
			SetShipFuel ();
		}
	}

	/// <summary>
	/// Sets maxFuel for the equipped ship, then asks a FishFarmManager object, if one is found, to
	/// reset its fuel gauge.
	/// </summary>
	private void SetShipFuel() {
		SetShipInfo(DataManager.Instance.equippedShipNum);
		if (GameObject.Find ("FishFarmManager") != null) {
			GameObject.Find ("FishFarmManager").SendMessage ("ResetFuelGauge");
		}
	}

	/// <summary>
	/// Unlike OpenShop, this rebuilds only the shop side. InventoryButton likewise rebuilds only
	/// the inventory.
	/// </summary>
	public void ShopButton () {
		SoundManager.Instance.ClickSound ();
		ShopSetting ();
		shop.SetActive (true);
		inventory.SetActive (false);
	}
	
	public void InventoryButton () {
		InventorySetting ();
		shop.SetActive (false);
		inventory.SetActive (true);
	}

	/// <summary>
	/// Redraws the balance after gold or diamonds change. gameManager takes priority, then a
	/// FishFarmManager object; with neither, nothing is redrawn.
	/// </summary>
	private void ResetGoldAndGem () {
		if (gameManager != null) {
			gameManager.SendMessage ("ResetGoldAndGem");
		} else if (GameObject.Find ("FishFarmManager") != null) {
			GameObject.Find ("FishFarmManager").SendMessage ("ResetGold");
		}
	}

	/// <summary>
	/// Same routing as ResetGoldAndGem, for the fuel display.
	/// </summary>
	private void ResetFuel () {
		if (gameManager != null) {
			gameManager.SendMessage ("ResetFuel");
		} else if (GameObject.Find ("FishFarmManager") != null) {
			GameObject.Find ("FishFarmManager").SendMessage ("ResetFuelGauge");
		}
	}
	
	/// <summary>
	/// Rebuilds the inventory from DataManager. It closes every info panel, re-equips the stored
	/// ship and harpoon, shows only owned ships, disables unowned harpoons and sets the new badges.
	/// </summary>
	private void InventorySetting () {
		InitialWindow ();
		for (int i = 0; i < inventory_harpoon_informationPanel.Length; i++) {
			inventory_harpoon_Button[i].GetComponent<Image>().sprite = inventory_normal_bg;
			inventory_harpoon_Image [i].enabled = true;
			inventory_harpoon_informationPanel[i].SetActive (false);
		}
		// Info panels are closed before the swaps so that SwapHarpoon and SwapShip show the
		// equipped markers.
		SwapHarpoon (DataManager.Instance.equippedHarpoonNum);

		for (int i = 0; i < inventory_ship_informationPanel.Length; i++) {
			inventory_ship[i].GetComponent<Image>().sprite = inventory_normal_bg;
			inventory_ship_Image [i].enabled = true;
			inventory_ship_informationPanel[i].SetActive (false);
		}
		SwapShip (DataManager.Instance.equippedShipNum);
		ownedShipNum = 0;
		for (int i = 0; i < inventory_ship_equippedPanel.Length; i++)
		{
			inventory_ship_equippedPanel [i].SetActive (false);
		}
		inventory_ship_equippedPanel [DataManager.Instance.equippedShipNum].SetActive (true);
		for (int i = 0; i < inventory_harpoon_equippedPanel.Length; i++)
		{
			inventory_harpoon_equippedPanel [i].SetActive (false);
			inventory_harpoon_informationPanel[i].SetActive (false);
		}
		inventory_harpoon_equippedPanel [DataManager.Instance.equippedHarpoonNum].SetActive (true);
		// The loop bound comes from DataManager, so inventory_ship must be at least as long as
		// purchasedShip.
		for (int i = 0; i < DataManager.Instance.purchasedShip.Length; i++)
		{
			if (DataManager.Instance.purchasedShip [i]) {
				inventory_ship [i].SetActive (true);
				ownedShipNum++;
			} else {
				inventory_ship [i].SetActive (false);
			}
		}
		// Height counts owned ships two at a time, rounding up, times 340, minus 750, and never
		// goes below 0. For example, 5 ships give ceil(2.5) = 3, and 3 * 340 - 750 = 270; 4 ships
		// give 680 - 750, which is clamped to 0.
		shipList.sizeDelta = new Vector2 (797, Mathf.Max ((Mathf.CeilToInt (ownedShipNum * 0.5f) * 340) - 750, 0));
		// Resets the list position each time the inventory is rebuilt.
		shipList.anchoredPosition = new Vector2 (0, 0);

		for (int i = 0; i < DataManager.Instance.getHarpoon.Length; i++)
		{
			// An unowned harpoon gets its disabled sprite, a non-interactable button and no info
			// button.
			if (DataManager.Instance.getHarpoon [i]) {
				inventory_harpoon_informationButton [i].SetActive (true);
				inventory_harpoon_Button[i].interactable = true;
				inventory_harpoon_Image [i].sprite = harpoonSprite [i];
			} else {
				inventory_harpoon_informationButton [i].SetActive (false);
				inventory_harpoon_Button[i].interactable = false;
				inventory_harpoon_Image [i].sprite = harpoonDisableSprite [i];
			}
		}
		// Ship badges are only hidden here when their flag is off; none is switched on, so a badge
		// stays visible only if it was already active.
		for (int i = 0; i < DataManager.Instance.purchasedShipNewImage.Length; i++)
		{
			if (!DataManager.Instance.purchasedShipNewImage [i]) {
				shipNewImage [i].SetActive (false);
			}
		}
		for (int i = 0; i < DataManager.Instance.getHarpoonNewImage.Length; i++)
		{
			// A harpoon badge shows only when the harpoon is both flagged new and owned.
			if (!DataManager.Instance.getHarpoonNewImage [i] || !DataManager.Instance.getHarpoon[i]) {
				harpoonNewImage [i].SetActive (false);
			} else {
				harpoonNewImage [i].SetActive (true);
			}
		}
	}
	
	/// <summary>
	/// Hides the purchase buttons of owned ships. Null entries are skipped, so a ship with no shop
	/// button can stay in the arrays. Buttons of unowned ships are not switched on here.
	/// </summary>
	private void ShopSetting () {
		InitialWindow ();
		for (int i = 0; i < DataManager.Instance.purchasedShip.Length; i++)
		{
			if (DataManager.Instance.purchasedShip [i]) {
				if (shop_ship_purchaseButton [i] != null) {
					shop_ship_purchaseButton [i].SetActive (false);
				}
			}
		}
	}
	
	/// <summary>
	/// Ships 2, 4, 8 and 12 cost diamonds and all others cost gold, both priced from shipPrice. On
	/// success, the price is deducted, the ship is marked owned, its button is hidden and the
	/// balance redrawn; the ship is not equipped. Unlike ShopSetting, this uses the button entry
	/// without a null check, so every ship sold here needs one.
	/// </summary>
	public void PurchaseShip (int shipNum) {

		if (shipNum == 2 || shipNum == 4 || shipNum == 8 || shipNum == 12) {
			if (DataManager.Instance.currentDiamond >= shipPrice [shipNum]) {
				SoundManager.Instance.BuySound ();
				DataManager.Instance.currentDiamond -= shipPrice [shipNum];
				DataManager.Instance.purchasedShip [shipNum] = true;
				shop_ship_purchaseButton [shipNum].SetActive (false);
				ResetGoldAndGem ();
			} else {
				SoundManager.Instance.ErrorSound ();
			}
		} else {
			if (DataManager.Instance.currentGold >= shipPrice [shipNum]) {
				SoundManager.Instance.BuySound ();
				DataManager.Instance.currentGold -= shipPrice [shipNum];
				DataManager.Instance.purchasedShip [shipNum] = true;
				shop_ship_purchaseButton [shipNum].SetActive (false);
				ResetGoldAndGem ();
			} else {
				SoundManager.Instance.ErrorSound ();
			}
		}
	}

	/// <summary>
	/// Writes explanation text 0 in Korean or English, chosen by the system language. Below the cap
	/// it shows the current and next capacity: at level 2 it shows bottleCapacity[2] →
	/// bottleCapacity[3]. At the cap it shows only the current value.
	/// </summary>
	private void ResetPurchaseBottleText () {

		if (Application.systemLanguage == SystemLanguage.Korean) {
			if (DataManager.Instance.bottleUpgradeLevel < MaxBottleLevel) {
				shop_upgrade_explanation_text [0].text = "양식장 크레인의 골드 최대수용량을 상승시켜줍니다.\n\n" + 
					bottleCapacity [DataManager.Instance.bottleUpgradeLevel] + " → " +
						bottleCapacity [DataManager.Instance.bottleUpgradeLevel + 1];
			} else {
				shop_upgrade_explanation_text [0].text = "최고 레벨에 도달하였습니다.\n\n" + bottleCapacity [DataManager.Instance.bottleUpgradeLevel];
			}
		} else {
			if (DataManager.Instance.bottleUpgradeLevel < MaxBottleLevel) {
				shop_upgrade_explanation_text [0].text = "Increase the maximum capacity of Crane's Gold.\n\n" + 
					bottleCapacity [DataManager.Instance.bottleUpgradeLevel] + " → " +
						bottleCapacity [DataManager.Instance.bottleUpgradeLevel + 1];
			} else {
				shop_upgrade_explanation_text [0].text = "You have reached highest level\n\n" + bottleCapacity [DataManager.Instance.bottleUpgradeLevel];
			}
		}
	}

	/// <summary>
	/// The price is read at the old level and the capacity at the new one. From level 0, the player
	/// pays bottlePrice[0], reaches level 1, and maxBottleVal becomes bottleCapacity[1]. The texts
	/// are rewritten afterwards so they show the next step, and a Crane object, if found, is told
	/// to reset its state.
	/// </summary>
	public void PurchaseBottle () {
		if (DataManager.Instance.currentGold >= bottlePrice [DataManager.Instance.bottleUpgradeLevel]
			&& DataManager.Instance.bottleUpgradeLevel < MaxBottleLevel) {
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentGold -= bottlePrice [DataManager.Instance.bottleUpgradeLevel];
			DataManager.Instance.bottleUpgradeLevel++;
			DataManager.Instance.maxBottleVal = bottleCapacity [DataManager.Instance.bottleUpgradeLevel];
			ResetPurchaseBottleText ();
			ResetGoldAndGem ();
			ShopUpgradeResetText ();
			if (GameObject.Find ("Crane") != null) {
				GameObject.Find ("Crane").SendMessage ("ResetCraneState");
			}
		} else {
			SoundManager.Instance.ErrorSound ();
		}
	}
	
	/// <summary>
	/// Fish farm counterpart of ResetPurchaseBottleText. It writes text 1 and appends a unit after
	/// each count.
	/// </summary>
	private void ResetPurchaseFishFarmText () {

		if (Application.systemLanguage == SystemLanguage.Korean) {
			if (DataManager.Instance.fishFarmUpgradeLevel < MaxFishFarmLevel) {
				shop_upgrade_explanation_text [1].text = "양식장에 수용할 수 있는 물고기의 개수를 증가시킵니다\n\n" +
					fishfarmCapacity [DataManager.Instance.fishFarmUpgradeLevel] + "마리 → " +
						fishfarmCapacity [DataManager.Instance.fishFarmUpgradeLevel + 1] + "마리";
			} else {
				shop_upgrade_explanation_text [1].text = "최고 레벨에 도달하였습니다.\n\n현재수용량 :" + fishfarmCapacity [DataManager.Instance.fishFarmUpgradeLevel];
			}
		} else {
			if (DataManager.Instance.fishFarmUpgradeLevel < MaxFishFarmLevel) {
				shop_upgrade_explanation_text [1].text = "Increase the number of fish in the farm\n\n" +
					fishfarmCapacity [DataManager.Instance.fishFarmUpgradeLevel] + "EA → " +
						fishfarmCapacity [DataManager.Instance.fishFarmUpgradeLevel + 1] + "EA";
			} else {
				shop_upgrade_explanation_text [1].text = "You have reached highest level\n\ncurrent capacity :" + fishfarmCapacity [DataManager.Instance.fishFarmUpgradeLevel];
			}
		}
	}

	/// <summary>
	/// Same flow as PurchaseBottle. It sets maxTotalFishFarmNum at the new level and asks a
	/// FishFarmManager object, if found, to redraw its fish count.
	/// </summary>
	public void PurchaseFishFarm () {
		if (DataManager.Instance.currentGold >= fishfarmPrice [DataManager.Instance.fishFarmUpgradeLevel]
			&& DataManager.Instance.fishFarmUpgradeLevel < MaxFishFarmLevel) {
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentGold -= fishfarmPrice [DataManager.Instance.fishFarmUpgradeLevel];
			DataManager.Instance.fishFarmUpgradeLevel++;
			DataManager.Instance.maxTotalFishFarmNum = fishfarmCapacity [DataManager.Instance.fishFarmUpgradeLevel];
			ResetPurchaseFishFarmText ();
			ResetGoldAndGem ();
			ShopUpgradeResetText ();
			if (GameObject.Find ("FishFarmManager") != null) {
				GameObject.Find ("FishFarmManager").SendMessage ("ShowFishNum");
			}
		} else {
			SoundManager.Instance.ErrorSound ();
		}
	}

	/// <summary>
	/// Writes text 2 for tap damage. Its cap is 6, one lower than the other two upgrades, so
	/// attackDamage needs 7 entries.
	/// </summary>
	private void ResetPurchaseAttackDamageText () {

		if (Application.systemLanguage == SystemLanguage.Korean) {
			if (DataManager.Instance.attackDamageLevel < MaxAttackDamageLevel) {
				shop_upgrade_explanation_text [2].text = "항해를 방해하는 물고기를 제거하는 터치 공격력을 증가시킵니다.\n\n" +
					attackDamage [DataManager.Instance.attackDamageLevel] + " → " +
						attackDamage [DataManager.Instance.attackDamageLevel + 1];
			} else {
				shop_upgrade_explanation_text [2].text = "최고 레벨에 도달하였습니다.\n\n현재공격력 :" + attackDamage [DataManager.Instance.attackDamageLevel];
			}
		} else {
			if (DataManager.Instance.attackDamageLevel < MaxAttackDamageLevel) {
				shop_upgrade_explanation_text [2].text = "Increases tapping damage for attacking fish that interfere the sailing.\n\n" +
					attackDamage [DataManager.Instance.attackDamageLevel] + " → " +
						attackDamage [DataManager.Instance.attackDamageLevel + 1];
			} else {
				shop_upgrade_explanation_text [2].text = "You have reached highest level\n\ncurrent damage :" + attackDamage [DataManager.Instance.attackDamageLevel];
			}
		}
	}

	/// <summary>
	/// Same flow as PurchaseBottle. The new damage goes to DataManager.tapDamage, and no other
	/// object is told.
	/// </summary>
	public void PurchaseAttackDamage () {
		if (DataManager.Instance.currentGold >= attackDamagePrice [DataManager.Instance.attackDamageLevel]
			&& DataManager.Instance.attackDamageLevel < MaxAttackDamageLevel) {
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentGold -= attackDamagePrice [DataManager.Instance.attackDamageLevel];
			DataManager.Instance.attackDamageLevel++;
			DataManager.Instance.tapDamage = attackDamage [DataManager.Instance.attackDamageLevel];
			ResetPurchaseAttackDamageText ();
			ResetGoldAndGem ();
			ShopUpgradeResetText ();
		} else {
			SoundManager.Instance.ErrorSound ();
		}
	}

	/// <summary>
	/// Prices are formatted with group separators of the current culture; under an English culture,
	/// 1500000 shows as 1,500,000. Null labels are skipped.
	/// </summary>
	private void ShopPriceSetting () {
		for (int i = 0; i < shipPrice.Length; i++) {
			if (shop_ship_price_text [i] != null) {
				shop_ship_price_text [i].text = "" + shipPrice [i].ToString ("#,##0");
			
			}
		}
		ShopUpgradeResetText ();
		ResetPurchaseBottleText ();
		ResetPurchaseFishFarmText ();
		ResetPurchaseAttackDamageText ();
	}

	/// <summary>
	/// For each of the three upgrades, shows the price of the next level, or MAX once the level
	/// reaches its cap.
	/// </summary>
	private void ShopUpgradeResetText () {
		if (DataManager.Instance.bottleUpgradeLevel < MaxBottleLevel) {
			shop_upgrade_price_text [0].text = "" + bottlePrice [DataManager.Instance.bottleUpgradeLevel].ToString ("#,##0");
		} else {
			shop_upgrade_price_text [0].text = "MAX";
		}
		if (DataManager.Instance.fishFarmUpgradeLevel < MaxFishFarmLevel) {
			shop_upgrade_price_text [1].text = "" + fishfarmPrice [DataManager.Instance.fishFarmUpgradeLevel].ToString ("#,##0");
		} else {
			shop_upgrade_price_text [1].text = "MAX";
		}
		if (DataManager.Instance.attackDamageLevel < MaxAttackDamageLevel) {
			shop_upgrade_price_text [2].text = "" + attackDamagePrice [DataManager.Instance.attackDamageLevel].ToString ("#,##0");
		} else {
			shop_upgrade_price_text [2].text = "MAX";
		}
	}

	/// <summary>
	/// Exchanges 20 diamonds for 150000 gold, a rate of 7500 gold per diamond.
	/// </summary>
	public void Purchase20Gold () {
		if (DataManager.Instance.currentDiamond >= 20) {
			DataManager.Instance.currentDiamond -= 20;
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentGold += 150000;
			ResetGoldAndGem ();
		} else {
			SoundManager.Instance.ErrorSound ();
		}
	}

	/// <summary>
	/// 900000 gold for 100 diamonds is 9000 per diamond, more than the 20-diamond pack gives.
	/// </summary>
	public void Purchase100Gold () {
		if (DataManager.Instance.currentDiamond >= 100) {
			DataManager.Instance.currentDiamond -= 100;
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentGold += 900000;
			ResetGoldAndGem ();
		} else {
			SoundManager.Instance.ErrorSound ();
		}
	}

	/// <summary>
	/// 5000000 gold for 500 diamonds is 10000 per diamond, the highest rate of the three packs.
	/// </summary>
	public void Purchase500Gold () {
		if (DataManager.Instance.currentDiamond >= 500) {
			DataManager.Instance.currentDiamond -= 500;
			SoundManager.Instance.BuySound ();
			DataManager.Instance.currentGold += 5000000;
			ResetGoldAndGem ();
		} else {
			SoundManager.Instance.ErrorSound ();
		}
	}

	/// <summary>
	/// Boxes 0, 1 and 2 cost 3, 12 and 60 diamonds. A successful purchase only charges, records the
	/// box and shows it closed; the harpoon is rolled later by ClickHarpoonBox. Any other boxNum
	/// does nothing, not even an error sound.
	/// </summary>
	public void PurchaseHarpoonBox (int boxNum) {
		if (boxNum == 0) {
			if (DataManager.Instance.currentDiamond >= 3) {
				SoundManager.Instance.BuySound ();
				DataManager.Instance.currentDiamond -= 3;
				purchaseBoxNum = 0;
				boxImage.sprite = boxSprite [0];
				ShowResultHarpoonPanel ();
				ResetGoldAndGem ();
			} else {
				SoundManager.Instance.ErrorSound ();
			}
		} else if (boxNum == 1) {
			if (DataManager.Instance.currentDiamond >= 12) {
				SoundManager.Instance.BuySound ();
				DataManager.Instance.currentDiamond -= 12;
				purchaseBoxNum = 1;
				boxImage.sprite = boxSprite [1];
				ShowResultHarpoonPanel ();
				ResetGoldAndGem ();
			} else {
				SoundManager.Instance.ErrorSound ();
			}
		} else if (boxNum == 2) {
			if (DataManager.Instance.currentDiamond >= 60) {
				SoundManager.Instance.BuySound ();
				DataManager.Instance.currentDiamond -= 60;
				purchaseBoxNum = 2;
				boxImage.sprite = boxSprite [2];
				ShowResultHarpoonPanel ();
				ResetGoldAndGem ();
			} else {
				SoundManager.Instance.ErrorSound ();
			}
		}
	}

	/// <summary>
	/// Redraws the balance here because a duplicate refund in SetResultHarpoon adds diamonds
	/// without redrawing.
	/// </summary>
	public void CloseHarpoonGacha () {
		SoundManager.Instance.ClickSound ();
		ResetGoldAndGem ();
		resultHarpoon.SetActive (false);
		result_harpoon_confirmButton.SetActive (false);
		result_harpoon_effect_already.SetActive (false);
		result_harpoon_effect_first.SetActive (false);
		harpoonImage.SetActive (false);
	}

	/// <summary>
	/// Starts the box animation and makes the box clickable; an iTween component is used only if
	/// present.
	/// </summary>
	public void ShowResultHarpoonPanel () {
		box_backEffect.GetComponent<Animator> ().enabled = true;

		if (box_backEffect.GetComponent<iTween>() != null)
		box_backEffect.GetComponent<iTween> ().enabled = true;
		box_backEffect.GetComponent<Button> ().enabled = true;
		resultHarpoon.SetActive (true);
	}

	/// <summary>
	/// Stops the effects and disables the box button before rolling, so one purchase gives one
	/// roll.
	/// </summary>
	public void ClickHarpoonBox () {
		box_backEffect.GetComponent<Animator> ().enabled = false;
		if (box_backEffect.GetComponent<iTween>() != null)
		box_backEffect.GetComponent<iTween> ().enabled = false;
		box_backEffect.GetComponent<Button> ().enabled = false;
		SetResultHarpoon (purchaseBoxNum);
	}

	/// <summary>
	/// Diamond refund for a duplicate harpoon, by harpoon number: 1-3 give 1, 4-7 give 2, 8-11 give
	/// 5, 12-17 give 30, 18-21 give 60, and any other number gives 1.
	/// </summary>
	private int ReplaceHarpoonToGem (int num) {
		if (num >= 1 && num <= 3) {
			return 1;
		} else if (num >= 4 && num <= 7) {
			return 2;
		} else if (num >= 8 && num <= 11) {
			return 5;
		} else if (num >= 12 && num <= 17) {
			return 30;
		} else if (num >= 18 && num <= 21) {
			return 60;
		} else {
			return 1;
		}
	}

	/// <summary>
	/// Box num rolls table 100 + num. A new harpoon is marked owned. A duplicate is turned into
	/// diamonds: drawing harpoon 14 again adds 30 and shows x30. For any other num, nothing is
	/// rolled, yet the image is still shown with its previous sprite.
	/// </summary>
	public void SetResultHarpoon (int num) {
		if (num == 0) {
			int key = SetHarpoonProbability (100);
			if (!DataManager.Instance.getHarpoon [key]) {
				SoundManager.Instance.AchieveHarpoonSound ();
				DataManager.Instance.getHarpoon [key] = true;
				OpenResultHarpoonEffectFirst ();
			} else {
				SoundManager.Instance.AchieveHarpoonSound ();
				int replaceGemNum = ReplaceHarpoonToGem (key);
				replaceGemText.text = "x" + replaceGemNum;
				DataManager.Instance.currentDiamond += replaceGemNum;
				OpenResultHarpoonEffectAlready ();
			}
			harpoonImage.GetComponent<Image> ().sprite = harpoonSprite [key];
		} else if (num == 1) {
			int key = SetHarpoonProbability (101);
			if (!DataManager.Instance.getHarpoon [key]) {
				SoundManager.Instance.AchieveHarpoonSound ();
				DataManager.Instance.getHarpoon [key] = true;
				OpenResultHarpoonEffectFirst ();
			} else {
				SoundManager.Instance.AchieveHarpoonSound ();
				int replaceGemNum = ReplaceHarpoonToGem (key);
				replaceGemText.text = "x" + replaceGemNum;
				DataManager.Instance.currentDiamond += replaceGemNum;
				OpenResultHarpoonEffectAlready ();
			}
			harpoonImage.GetComponent<Image> ().sprite = harpoonSprite [key];
		} else if (num == 2) {
			int key = SetHarpoonProbability (102);
			if (!DataManager.Instance.getHarpoon [key]) {
				SoundManager.Instance.AchieveHarpoonSound ();
				DataManager.Instance.getHarpoon [key] = true;
				OpenResultHarpoonEffectFirst ();
			} else {
				SoundManager.Instance.AchieveHarpoonSound ();
				int replaceGemNum = ReplaceHarpoonToGem (key);
				replaceGemText.text = "x" + replaceGemNum;
				DataManager.Instance.currentDiamond += replaceGemNum;
				OpenResultHarpoonEffectAlready ();
			}
			harpoonImage.GetComponent<Image> ().sprite = harpoonSprite [key];
		}
		harpoonImage.GetComponent<Image> ().SetNativeSize ();
		harpoonImage.SetActive (true);
		// Clears the pending box, so the next roll needs a new purchase.
		purchaseBoxNum = -1;
	}

	/// <summary>
	/// Both result variants show the confirm button; CloseHarpoonGacha hides both effects.
	/// </summary>
	private void OpenResultHarpoonEffectFirst () {
		result_harpoon_confirmButton.SetActive (true);
		result_harpoon_effect_first.SetActive (true);
	}
	
	private void OpenResultHarpoonEffectAlready () {
		result_harpoon_confirmButton.SetActive (true);
		result_harpoon_effect_already.SetActive (true);
	}

	/// <summary>
	/// Maps one draw from 0 to 100 to a harpoon number through cumulative bands. Box 100 gives
	/// 1-11, box 101 gives 4-17 and box 102 gives 12-21.
	/// </summary>
	public int SetHarpoonProbability (int box) {
		float val = Random.Range (0.0f, 100.0f);
		if (box == 100) {
			if (val >= 0 && val < 25) { // 25%
				Debug.Log ("100");
				return 1;
			} else if (val >= 25 && val < 50) { // 25%
				return 2;
			} else if (val >= 50 && val < 75) { // 25%
				return 3;
			} else if (val >= 75 && val < 80) { // 5%
				return 4;
			} else if (val >= 80 && val < 85) { // 5%
				return 5;
			} else if (val >= 85 && val < 90) { // 5%
				return 6;
			} else if (val >= 90 && val < 95) { // 5%
				return 7;
			} else if (val >= 95 && val < 96.25f) { // 1.25%
				return 8;
			} else if (val >= 96.25f && val < 97.5f) { // 1.25%
				return 9;
			} else if (val >= 97.5f && val < 98.75f) { // 1.25%
				return 10;
			} else { // 1.25%
				return 11;
			}
		} else if (box == 101) {
			if (val >= 0 && val < 11) {
				return 4;
			} else if (val >= 11 && val < 22) {
				return 5;
			} else if (val >= 22 && val < 33) {
				return 6;
			} else if (val >= 33 && val < 44) {
				return 7;
			} else if (val >= 44 && val < 55) {
				return 8;
			} else if (val >= 55 && val < 66) {
				return 9;
			} else if (val >= 66 && val < 77) {
				return 10;
			} else if (val >= 77 && val < 88) {
				return 11;
			} else if (val >= 88 && val < 90) { // 2%
				return 12;
			} else if (val >= 90 && val < 92) { // 2%
				return 13;
			} else if (val >= 92 && val < 94) { // 2%
				return 14;
			} else if (val >= 94 && val < 96) { // 2%
				return 15;
			} else if (val >= 96 && val < 98) { // 2%
				return 16;
			} else { // 2%
				return 17;
			}
		} else if (box == 102) {
			if (val >= 0 && val < 13f) {
				return 12;
			} else if (val >= 13f && val < 26f) {
				return 13;
			} else if (val >= 26f && val < 39f) {
				return 14;
			} else if (val >= 39f && val < 52f) {
				return 15;
			} else if (val >= 52f && val < 65f) {
				return 16;
			} else if (val >= 65f && val < 78f) {
				return 17;
			} else if (val >= 78f && val < 83.5f) {
				return 18;
			} else if (val >= 83.5f && val < 89f) {
				return 19;
			} else if (val >= 89f && val < 94.5f) {
				return 20;
			} else {
				return 21;
			}
		} 
		// Reached only when box is not 100, 101 or 102.
		return 0;
	}

	/// <summary>
	/// Copies maxFuel of the given ship from ShipAndHarpoonInfo. Numbers 0-15 read their own entry,
	/// and any other number reads entry 0.
	/// </summary>
	private void SetShipInfo(int shipNum) {
		switch (shipNum) {
		case 0 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [0].maxFuel;
			break;
		case 1 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [1].maxFuel;
			break;
		case 2 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [2].maxFuel;
			break;
		case 3 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [3].maxFuel;
			break;
		case 4 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [4].maxFuel;
			break;
		case 5 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [5].maxFuel;
			break;
		case 6 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [6].maxFuel;
			break;
		case 7 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [7].maxFuel;
			break;
		case 8 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [8].maxFuel;
			break;
		case 9 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [9].maxFuel;
			break;
		case 10 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [10].maxFuel;
			break;
		case 11 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [11].maxFuel;
			break;
		case 12 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [12].maxFuel;
			break;
		case 13 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [13].maxFuel;
			break;
		case 14 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [14].maxFuel;
			break;
		case 15 :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [15].maxFuel;
			break;
		default :
			DataManager.Instance.maxFuel = shipAndHarpoonInfo.shipInfo [0].maxFuel;
			break;
		}
	}
}
