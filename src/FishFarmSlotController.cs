/*
 * Forwards a clicked farm slot's number to the GameManager object, then removes the slot itself.
 */
using UnityEngine;

public class FishFarmSlotController : MonoBehaviour
{
    public void Clicked(int num){
        GameObject.Find("GameManager").GetComponent<GameManager>().FarmFishButtonClick(num);

        Destroy(this.gameObject);
    }
}
