/*
 * Shows the stored bottle amount as a vertical gauge and a count, and on a click pours it into the
 * fuel held by DataManager, then asks FishFarmManager to redraw its fuel gauge. All amounts live
 * in the DataManager singleton, so this script only reads, moves and redraws them.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottleController : MonoBehaviour
{
    public Text bottleText;
    public Transform guage;

    /// <summary>
    /// Static, so other scripts can read whether the bottle is full without a reference; it is
    /// refreshed each time the gauge is redrawn.
    /// </summary>
    public static bool bottleFull = false;

	void Start ()
    {
        SetLiquidGuage();
	}

    void SetLiquidGuage()
    {
        // An overfull bottle is clamped back to the maximum before drawing, so the gauge's y scale
        // never goes above 1.
        if (DataManager.Instance.currentBottleVal >= DataManager.Instance.maxBottleVal)
        {
            DataManager.Instance.currentBottleVal = DataManager.Instance.maxBottleVal;
            bottleFull = true;
        }
        else
        {
            bottleFull = false;
        }

        guage.transform.localScale = new Vector3(1f, (float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal, 1f);
        bottleText.text = string.Empty + DataManager.Instance.currentBottleVal + "/" + DataManager.Instance.maxBottleVal;
    }

    void OnMouseDown()
    {
        // A click does nothing, not even the click sound, when fuel is already full or the bottle
        // is empty.
        if(DataManager.Instance.currentFuel >= DataManager.Instance.maxFuel)
        { return; }

        if(DataManager.Instance.currentBottleVal <= 0)
        { return; }
        
        SoundManager.Instance.ClickSound();
        // Only the empty fuel room is filled; e.g. max fuel 100, fuel 70 and bottle 50 give a gap
        // of 30, so fuel ends at 100 and 20 stays in the bottle.
        int fuelGap = DataManager.Instance.maxFuel - DataManager.Instance.currentFuel;

        // 연료넣기를 했을때 빈칸 >= 지금까지 모은 병의 양 이라면
        if( fuelGap >= DataManager.Instance.currentBottleVal )
        {
            DataManager.Instance.currentFuel += DataManager.Instance.currentBottleVal;
            DataManager.Instance.currentBottleVal = 0;
        }
        else
        {
            DataManager.Instance.currentFuel += fuelGap;
            DataManager.Instance.currentBottleVal -= fuelGap;
        }

        SetLiquidGuage();

        GameObject.Find("FishFarmManager").SendMessage("ResetFuelGauge");
    }
}
