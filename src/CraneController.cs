/*
 * Drives a crane-and-bowl display whose fill follows DataManager's currentBottleVal against
 * maxBottleVal. The bowl slides between two transforms, a text and a fill image show the amount,
 * and a light turns red when the bottle is full. A pool of coin objects is shown in proportion to
 * the fill. Start builds the pool inactive and InitializePlatGold reveals coins after a delay.
 * AddPlatGold tops the coins up as the value grows, and CollectGold moves the bottle into
 * currentGold and hides every coin. The static bottleFull flag publishes the full state that
 * SetCraneGold decides.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraneController : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake. Point 0 is set to topPos in Start and ResetCraneState, while point 1 is
    /// re-set to endPos every frame.
    /// </summary>
    private LineRenderer lineRenderer;

    public Transform topPos;
    public Transform endPos;
    public GameObject goldGB;
    /// <summary>
    /// Each coin is placed at a random entry of this array, so it must hold at least one transform.
    /// </summary>
    public Transform[] goldSpawnPos;
    /// <summary>
    /// Size of the coin pool. It is read once in Awake to allocate platCoins, so later changes do
    /// not resize the array.
    /// </summary>
    public int platGoldNum = 50;
    /// <summary>
    /// Pool of coin instances created in Start. Entries are reused by toggling their active state;
    /// CollectGold does not destroy them.
    /// </summary>
    private GameObject[] platCoins;
    /// <summary>
    /// The bowl is interpolated from top (empty, ratio 0) to end (full, ratio 1).
    /// </summary>
    public Transform top;
    public Transform end;
    public Transform craneBowlTrans;

    public SpriteRenderer lightSpriteRenderer;
    public Sprite greenLight;
    public Sprite redLight;

    public Text bottleText;
    public Image bottleAmoutImage;

    public Animator craneAnim;

    public SpriteRenderer craneSpriteRenderer;
    public SpriteRenderer bowlSpriteRenderer;

    public Sprite[] craneSprite;
    public Sprite[] bowlSprite;

    /// <summary>
    /// Static, so it is shared by every instance and readable without a reference. It is written
    /// only by SetCraneGold and is true while the bottle is at or above maxBottleVal.
    /// </summary>
    public static bool bottleFull = false;

    void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
        platCoins = new GameObject[platGoldNum];
    }

    void Update()
    {
        // The float cast keeps integer division from turning any partial fill into 0. Lerp clamps
        // t to 0..1, so an overfull value still stops at end. With current 30 and max 100, the
        // bowl sits 30% of the way from top to end.
        craneBowlTrans.position = Vector3.Lerp(top.position, end.position, (float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal);
        // Re-set each frame so the rope's lower end tracks endPos.
        lineRenderer.SetPosition(1, endPos.position);
    }

    void Start()
    {
        craneBowlTrans.position = (top.position - end.position) * ((float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal);

        ChangeCraneSprite();
        // Fills in the amount text and fill image; the bottle value is clamped to the maximum
        // first.
        ResetBottleGold();

        lineRenderer.SetPosition(0, topPos.position);
        lineRenderer.SetPosition(1, endPos.position);

        // Each coin is instantiated inactive at a random spawn point. InitializePlatGold or
        // AddPlatGold moves it again before showing it.
        for (int i = 0; i < platGoldNum; i++)
        {
            int randoms = Random.Range(0, goldSpawnPos.Length);
            platCoins[i] = Instantiate(goldGB, goldSpawnPos[randoms].position, Quaternion.identity);
            platCoins[i].SetActive(false);
        }
        // Clamps the value and picks the light sprite before any coin is shown.
        SetCraneGold();
        // Invoke calls the method by its string name, so renaming InitializePlatGold would break
        // this call without a compile error.
        Invoke("InitializePlatGold", 0.35f);
    }

    /// <summary>
    /// Rebuilds the crane as Start does, but first destroys every active object tagged PlatCoin.
    /// The new instances overwrite the platCoins references, and the coins are revealed after 0.15
    /// s instead of 0.35 s.
    /// </summary>
    private void ResetCraneState()
    {
        GameObject[] deleting = GameObject.FindGameObjectsWithTag("PlatCoin");
        for (int i = 0; i < deleting.Length; i++)
        {
            Destroy(deleting[i]);
        }

        ChangeCraneSprite();
        ResetBottleGold();

        lineRenderer.SetPosition(0, topPos.position);
        lineRenderer.SetPosition(1, endPos.position);

        for (int i = 0; i < platGoldNum; i++)
        {
            int randoms = Random.Range(0, goldSpawnPos.Length);
            platCoins[i] = Instantiate(goldGB, goldSpawnPos[randoms].position, Quaternion.identity);
            platCoins[i].SetActive(false);
        }
        SetCraneGold();
        Invoke("InitializePlatGold", 0.15f);
    }

    /// <summary>
    /// Clamps an overfull bottle back to maxBottleVal. At or above the cap it shows redLight and
    /// sets bottleFull; below it, it clears the flag and shows greenLight.
    /// </summary>
    public void SetCraneGold()
    {
        if (DataManager.Instance.currentBottleVal >= DataManager.Instance.maxBottleVal)
        {
            DataManager.Instance.currentBottleVal = DataManager.Instance.maxBottleVal;
            lightSpriteRenderer.sprite = redLight;
            bottleFull = true;
        }
        else
        {
            bottleFull = false;
            lightSpriteRenderer.sprite = greenLight;
        }
    }

    /// <summary>
    /// Finds the bucket i where the fill ratio lies in (i/N, (i+1)/N] and shows i coins. With N 50
    /// and ratio 0.3, i is 14 because 0.28 &lt; 0.3 ≤ 0.30, so 14 coins appear. A ratio of 0
    /// matches no bucket, so no coins are shown.
    /// </summary>
    private void InitializePlatGold()
    {
        for (int i = 0; i < platGoldNum; i++)
        {
            // The 0.00001 tolerance keeps a ratio that lands exactly on a bucket edge from failing
            // the upper bound through float rounding.
            if ((float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal > i * (1.0f / platGoldNum) &&
                ((float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal) - 0.00001f <= (i + 1) * (1.0f / platGoldNum))
            {
                for (int j = 0; j < i; j++)
                {
                    // Takes the first inactive pool entry for each coin, so no coin is shown
                    // twice.
                    for (int k = 0; k < platCoins.Length; k++)
                    {
                        if (!platCoins[k].activeSelf)
                        {

                            int randoms = Random.Range(0, goldSpawnPos.Length);
                            platCoins[k].transform.position = goldSpawnPos[randoms].position;
                            platCoins[k].SetActive(true);
                            // Needs a Rigidbody2D on the coin prefab. The impulse is random
                            // between -3 and 3 on each axis, which scatters the coins.
                            platCoins[k].GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-3.0f, 3.0f), Random.Range(-3.0f, 3.0f)), ForceMode2D.Impulse);

                            break;

                        }

                    }
                }

                // Stops after the first matching bucket, so coins are activated for one bucket
                // only.
                break;
            }
        }
    }

    /// <summary>
    /// Shows more coins when the fill has grown. The target is (int)(ratio × platGoldNum), compared
    /// against the number of tagged coins already active.
    /// </summary>
    public void AddPlatGold()
    {
        // FindGameObjectsWithTag returns only active objects, so hidden pool entries are not
        // counted.
        GameObject[] platCoin = GameObject.FindGameObjectsWithTag("PlatCoin");
        if ((int)(((float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal) * platGoldNum) > platCoin.Length)
        {
            // The bound is recomputed each pass as a float. With ratio 0.3, N 50 and 12 active
            // coins, it is 15 - 12 = 3, so three coins are shown.
            for (int i = 0; i < ((float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal) * platGoldNum - platCoin.Length; i++)
            {
                for (int j = 0; j < platCoins.Length; j++)
                {
                    if (!platCoins[j].activeSelf)
                    {

                        // The tremble animation is triggered once for every coin that appears.
                        craneAnim.SetTrigger("tremble");

                        int randoms = Random.Range(0, goldSpawnPos.Length);
                        platCoins[j].transform.position = goldSpawnPos[randoms].position;
                        platCoins[j].SetActive(true);

                        break;

                    }
                }
            }
        }

        // Refreshes the light and bottleFull even when no coin was added.
        SetCraneGold();
    }

    /// <summary>
    /// An empty or negative bottle plays the error sound and changes nothing. Otherwise the whole
    /// bottle is credited to currentGold.
    /// </summary>
    private void CollectGold()
    {
        if (DataManager.Instance.currentBottleVal <= 0)
        {
            SoundManager.Instance.ErrorSound();
            return;
        }

        SoundManager.Instance.CollectCraneGoldSound();

        DataManager.Instance.currentGold += DataManager.Instance.currentBottleVal;
        // Zeroed only after crediting, so the amount is added exactly once.
        DataManager.Instance.currentBottleVal = 0;

        SetCraneGold();

        // Coins are hidden, not destroyed, so AddPlatGold can reuse them as the bottle refills.
        for (int i = 0; i < platCoins.Length; i++)
            platCoins[i].SetActive(false);

        // Tells the object named FishFarmManager, by method name, to run its ResetGold.
        GameObject.Find("FishFarmManager").SendMessage("ResetGold");
        ResetBottleGold();
    }

    /// <summary>
    /// Clamps the bottle to the maximum and then shows it. With 45 of 100, the text reads "45/100"
    /// and the image fill is 0.45.
    /// </summary>
    public void ResetBottleGold()
    {
        if (DataManager.Instance.currentBottleVal >= DataManager.Instance.maxBottleVal)
        {
            DataManager.Instance.currentBottleVal = DataManager.Instance.maxBottleVal;
        }

        bottleText.text = string.Empty + DataManager.Instance.currentBottleVal + "/" + DataManager.Instance.maxBottleVal;
        bottleAmoutImage.fillAmount = (float)DataManager.Instance.currentBottleVal / DataManager.Instance.maxBottleVal;
    }

    /// <summary>
    /// Maps bottleUpgradeLevel to a visual tier: below 2 uses index 0, 2–3 index 1, 4–5 index 2,
    /// and 6 or more index 3. Both sprite arrays therefore need at least four entries.
    /// </summary>
    public void ChangeCraneSprite()
    {
        if (DataManager.Instance.bottleUpgradeLevel < 2)
        {
            craneSpriteRenderer.sprite = craneSprite[0];
            bowlSpriteRenderer.sprite = bowlSprite[0];
            // Each tier also tints the rope's material with its own colour.
            gameObject.GetComponent<LineRenderer>().material.color = new Color32(109, 78, 54, 255);
        }
        else if (DataManager.Instance.bottleUpgradeLevel >= 2 && DataManager.Instance.bottleUpgradeLevel < 4)
        {
            craneSpriteRenderer.sprite = craneSprite[1];
            bowlSpriteRenderer.sprite = bowlSprite[1];
            gameObject.GetComponent<LineRenderer>().material.color = new Color32(103, 55, 55, 255);
        }
        else if (DataManager.Instance.bottleUpgradeLevel >= 4 && DataManager.Instance.bottleUpgradeLevel < 6)
        {
            craneSpriteRenderer.sprite = craneSprite[2];
            bowlSpriteRenderer.sprite = bowlSprite[2];
            gameObject.GetComponent<LineRenderer>().material.color = new Color32(125, 125, 125, 255);
        }
        else if (DataManager.Instance.bottleUpgradeLevel >= 6)
        {
            craneSpriteRenderer.sprite = craneSprite[3];
            bowlSpriteRenderer.sprite = bowlSprite[3];
            gameObject.GetComponent<LineRenderer>().material.color = new Color32(145, 109, 73, 255);
        }
    }
}
