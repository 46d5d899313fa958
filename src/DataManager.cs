/*
 * Holds the game's shared state in one object that persists across scene loads; other scripts
 * reach it through Instance.
 */
using UnityEngine;

// 싱글턴 이용한 스태틱 데이터 매니저
public class DataManager : MonoBehaviour
{
    public static DataManager Instance { get { return instance; } }
    static DataManager instance;

    public int maxFuel;
    public int currentFuel;
    public int currentGold;
    public int currentDiamond;

    public int equippedShipNum;
    public int equippedHarpoonNum;
    public float strength;

    public int maxTotalFishFarmNum;
    public int currentTotalFishFarmNum;

    public float pooTime;
    public int maxBottleVal;
    public int currentBottleVal;
    public int bottleUpgradeLevel;
    public int fishFarmUpgradeLevel;
    public int attackDamageLevel;
    public float tapDamage;

    public bool musicOFF;
    public bool SFXOFF;

    public bool firstTutorialEnd;
    public bool resultTutorialEnd;
    public bool fishFarmTutorial;
    public bool shopTutorial;
    public bool attackFishTutorialEnd;
    public bool reviewPanel;
    public bool slimePanel;

    public int bestScore;
    public float bestDistance;
    public int playNum;

    public int movieRestTime;
    public int feverRestTime;

    /// <summary>
    /// These sizes fix the counts other scripts index by: 16 ships, 22 harpoons and 120 fish
    /// entries.
    /// </summary>
    public bool[] purchasedShip = new bool[16];
    public bool[] getHarpoon = new bool[22];
    public bool[] purchasedShipNewImage = new bool[16];
    public bool[] getHarpoonNewImage = new bool[22];
    public int[] FishFarmNum = new int[120];
    public int competeFishNum = -1;
    public bool[] unlockBook = new bool[120];
    public bool[] achievementSuccess = new bool[5];

    /// <summary>
    /// Awake also turns off debug logging and sets a full-screen height from the width with integer
    /// division: width 1920 gives 1920 / 16 * 9 = 1080, while width 1000 gives 62 * 9 = 558.
    /// </summary>
    void Awake()
    {
        Debug.logger.logEnabled = false;

        // The first copy to wake becomes the instance and survives loads; any later copy, such as
        // one in a reloaded scene, destroys itself so only one remains.
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
        else
        {
            DestroyObject(this.gameObject);
        }

        // 비율 16:9 고정
        Screen.SetResolution(Screen.width, Screen.width / 16 * 9, true);
    }
}
