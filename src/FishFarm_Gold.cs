/*
 * Holds the coin value that FishFarm_Fish writes before activating a pooled coin.
 */
using UnityEngine;

public class FishFarm_Gold : MonoBehaviour
{
    public int gold;
}
