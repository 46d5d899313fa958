/*
 * Shows the assigned fish's goldValue in this object's Text component once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellFishPriceController : MonoBehaviour {
	public FishFarm_Fish fishFarmPriceInfo;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Text>().text = "" + fishFarmPriceInfo.goldValue;
	}
}
