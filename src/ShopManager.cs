/*
 * Runs the shop and warehouse screen. Gold, owned ships, owned harpoons and the equipped indices
 * live in DataManager.Instance. This class reads and writes them, then refreshes the labels,
 * buttons and slots. All the per-item arrays are parallel by index, and null entries in the slot
 * and marker arrays are skipped. ChangeShopToWarehouse and ChangeShipToHarpoon switch between
 * views, and ChangePossesionItemSet decides which slots are visible from ownership and the current
 * tab. On a successful purchase, ResetText and ResetState rebuild the labels and button states.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {
	public Text goldText;
	public Text diamondText;

    public GameObject[] shipSlot;
    public GameObject[] shipBuyButton;
    public GameObject[] shipEquipButton;
	public Text[] shipPriceText;

	public Sprite[] shipSprite;

	public Image[] shipEquippedImage;
	
    public GameObject[] harpoonSlot;
    public GameObject[] harpoonEquipButton;

	public Sprite[] harpoonSprite;

	public Image[] harpoonEquippedImage;

	public Image shipImage;
	public Image harpoonImage;

	public GameObject shipSet;
	public GameObject harpoonSet;

	/// <summary>
	/// Indexed like shipPriceText and shipBuyButton. PurchaseShip reads the entry for the ship
	/// number passed in.
	/// </summary>
	public int[] shipPrice;

	public GameObject warehouseList;
	public GameObject shopList;

	/// <summary>
	/// The tab last chosen by ChangeShipToHarpoon. ChangePossesionItemSet reads it to pick between
	/// ship and harpoon slots.
	/// </summary>
	bool isHarpoon = false;

    void Start()
    {
		// Ship 0 is always owned, so the warehouse always has at least one ship to equip.
		DataManager.Instance.purchasedShip[0] = true;

		// Opens on the warehouse with the ship tab before the labels and buttons are filled in.
		ChangeShopToWarehouse(true);

		ResetText();
        ResetState();

		SetShipPrice();

		// Reapplies the saved choices so the preview images and equipped markers match
		// DataManager.
		EquipShip(DataManager.Instance.equippedShipNum);
		EquipHarpoon(DataManager.Instance.equippedHarpoonNum);
	}
	void SetShipPrice()
	{
		for (int i = 0; i < shipPriceText.Length; i++)
		{
			// Owned ships keep whatever label their price text already has. Prices use thousands
			// separators: 15000 prints "15,000".
			if (!DataManager.Instance.purchasedShip[i])
			{
				shipPriceText[i].text = "" + shipPrice[i].ToString("#,##0");
			}
		}
	} 

	public void PurchaseShip(int shipNum)
	{
		// A purchase needs gold at least equal to the price. With 1200 gold and a price of 1000,
		// it leaves 200. Buying a ship does not equip it.
		if (DataManager.Instance.currentGold >= shipPrice[shipNum])
		{
			SoundManager.Instance.BuySound();
			DataManager.Instance.currentGold -= shipPrice[shipNum];
			DataManager.Instance.purchasedShip[shipNum] = true;
			ResetText();
			ResetState();
		}
		else
		{
			SoundManager.Instance.ErrorSound();
			Debug.Log("need more gold");
		}
	}

	public void EquipShip(int shipNum)
	{
		// Updates the preview and the saved index first, then the markers and button labels.
		shipImage.sprite = shipSprite[shipNum];
		shipImage.SetNativeSize();
		DataManager.Instance.equippedShipNum = shipNum;

		// Clears every marker and gives every equip button the plain label. A null marker also
		// skips its button, so the two arrays must line up.
		for (int i = 0; i < shipEquippedImage.Length; i++)
		{
			if (shipEquippedImage[i] != null)
			{
				shipEquippedImage[i].enabled = false;
				shipEquipButton[i].GetComponentInChildren<Text>().text = "장착";
			}
		}
		// The chosen ship's marker must not be null, and it gets the in-use label.
		shipEquippedImage[shipNum].enabled = true;
		shipEquipButton[shipNum].GetComponentInChildren<Text>().text = "장착중";
	}

	public void EquipHarpoon(int harpoonNum)
	{
		harpoonImage.sprite = harpoonSprite[harpoonNum];
		harpoonImage.SetNativeSize();
		DataManager.Instance.equippedHarpoonNum = harpoonNum;

		for (int i = 0; i < harpoonEquippedImage.Length; i++)
		{
			if (harpoonEquippedImage[i] != null)
			{
				harpoonEquippedImage[i].enabled = false;
				harpoonEquipButton[i].GetComponentInChildren<Text>().text = "장착";
			}
		}
		harpoonEquippedImage[harpoonNum].enabled = true;
		harpoonEquipButton[harpoonNum].GetComponentInChildren<Text>().text = "장착중";
	}

	void ResetText()
	{
		goldText.text = "Gold : " + DataManager.Instance.currentGold;
		diamondText.text = "Diamond : " + DataManager.Instance.currentDiamond;
	}

	void ResetState()
	{
		// Loops over DataManager's ownership array, so shipBuyButton and shipEquipButton need at
		// least that many entries.
		for (int i = 0; i < DataManager.Instance.purchasedShip.Length; i++)
		{
			if (DataManager.Instance.purchasedShip[i] == true)
			{
				// An owned ship's buy button is disabled and relabelled, so it cannot be bought
				// twice.
				shipBuyButton[i].GetComponent<Button>().interactable = false;
				shipBuyButton[i].GetComponentInChildren<Text>().text = "보유중";
				shipEquipButton[i].GetComponentInChildren<Text>().text = "장착";
				if (i == DataManager.Instance.equippedShipNum)
				{
					shipEquipButton[i].GetComponentInChildren<Text>().text = "장착중";
				}
			}
		}
		// Harpoons have no buy button here. Only their equip labels follow ownership.
		for (int i = 0; i < DataManager.Instance.getHarpoon.Length; i++)
		{
			if (DataManager.Instance.getHarpoon[i] == true)
			{
				harpoonEquipButton[i].GetComponentInChildren<Text>().text = "장착";
				if (i == DataManager.Instance.equippedHarpoonNum)
				{
					harpoonEquipButton[i].GetComponentInChildren<Text>().text = "장착중";
				}
			}
		}
	}

	public void ChangeShopToWarehouse(bool isWarehouse)
	{
		if(isWarehouse)
		{
			// Both branches reset to the ship tab first, which also runs ChangePossesionItemSet
			// for ships.
			ChangeShipToHarpoon(false);
			warehouseList.SetActive(true);
			shopList.SetActive(false);
			ChangePossesionItemSet();
		}
		else
		{
			ChangeShipToHarpoon(false);
			warehouseList.SetActive(false);
			shopList.SetActive(true);

			// The shop view hides all equipped markers, including the one ChangePossesionItemSet
			// just turned on.
			for(int i=0; i< shipEquippedImage.Length;i++)
			{
				if(shipEquippedImage[i] != null)
				{
					shipEquippedImage[i].enabled = false;
				}
			}

			// Runs after the ship-tab pass that hid unowned slots. It re-shows every slot with its
			// buy button, so the shop lists owned ships as well.
			for(int i=0; i<shipSlot.Length; i++)
			{
				if(shipSlot[i] != null)
				{
					shipSlot[i].SetActive(true);
					shipBuyButton[i].SetActive(true);
					shipEquipButton[i].SetActive(false);
				}
			}
		}
	}

	public void ChangeShipToHarpoon(bool m_isHarppon) {
		isHarpoon = m_isHarppon;

		shipSet.SetActive(!m_isHarppon);
		harpoonSet.SetActive(m_isHarppon);

		ChangePossesionItemSet();
	}

	void ChangePossesionItemSet() {
		if(isHarpoon == false)
		{
			// The equipped index must point to a non-null marker, or this throws.
			shipEquippedImage[DataManager.Instance.equippedShipNum].enabled = true;

			for(int i=0; i< DataManager.Instance.purchasedShip.Length; i++)
			{
				if(shipSlot[i] != null)
				{
					// Each slot is hidden first and shown again only when owned, so the visible
					// set always matches current ownership.
					shipSlot[i].SetActive(false);

					if(DataManager.Instance.purchasedShip[i] == true)
					{
						shipSlot[i].SetActive(true);
						shipBuyButton[i].SetActive(false);
						shipEquipButton[i].SetActive(true);
					}
				}
			}
		}
		else
		{
			harpoonEquippedImage[DataManager.Instance.equippedHarpoonNum].enabled = true;

			for(int i=0; i<DataManager.Instance.getHarpoon.Length; i++)
			{
				if (harpoonSlot[i] != null)
				{
					harpoonSlot[i].SetActive(false);
					
					if (DataManager.Instance.getHarpoon[i] == true)
					{
						harpoonSlot[i].SetActive(true);
					}
				}
			}
		}
	}

	public void GotoStage()
	{		
		// Build index 0 is the scene where SoundManager returns to the idle playlist.
		SceneManager.LoadScene(0);
	}
}
