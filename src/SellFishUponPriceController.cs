/*
 * At start, shows FishBookManager's fishPrice entry for fishNum in this object's Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellFishUponPriceController : MonoBehaviour {
	public int fishNum;

	void Start () {
		gameObject.GetComponent<Text>().text = "" + GameObject.Find("FishBookManager").GetComponent<FishBookManager>().fishPrice[fishNum];
	}
}
