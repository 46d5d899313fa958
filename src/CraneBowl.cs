/*
 * Handles a Coin-tagged collider entering the bowl's trigger. It adds the coin's FishFarm_Gold
 * amount to DataManager's currentBottleVal and has the crane, found by name in Awake, update its
 * gold. The coin is then moved to the Coin layer and deactivated, and the crane resets bottle
 * gold.
 */
using UnityEngine;

public class CraneBowl : MonoBehaviour
{
    CraneController crane;

    private void Awake()
    {
        crane = GameObject.Find("Crane").GetComponent<CraneController>();
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Coin"))
        {
            SoundManager.Instance.BuySound();
            DataManager.Instance.currentBottleVal += coll.gameObject.GetComponent<FishFarm_Gold>().gold;
            
            crane.SetCraneGold();
            crane.AddPlatGold();

            coll.gameObject.layer = LayerMask.NameToLayer("Coin");
            coll.gameObject.SetActive(false);

            crane.ResetBottleGold();
        }
    }
}
