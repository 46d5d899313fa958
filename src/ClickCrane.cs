/*
 * Forwards a UI button click to the assigned crane as a CollectGold message.
 */
using UnityEngine;

public class ClickCrane : MonoBehaviour
{
    public CraneController crane;

    public void ClickCraneButton()
    {
        crane.SendMessage("CollectGold");
    }
}
