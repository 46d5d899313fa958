/*
 * Drives one farm fish. Coroutines swim it back and forth and roll for a rare gem, while a
 * repeating invoke drops coins taken from a shared pool. A tap either drops a smaller coin or, in
 * selection mode, marks this fish for competitions. Coin value and size grow with goldValue,
 * scaled down for taps and up for fever drops. The static existFlag lets only the first fish
 * matching competeFishNum show the flag at start, and dragging a held fish moves it within the
 * tank bounds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class FishFarm_Fish : MonoBehaviour
{
    public float moveSpeed;
    public int goldValue;
    public int gemValue;
    /// <summary>
    /// Compared with DataManager.competeFishNum to decide which fish carries the competition flag.
    /// </summary>
    public int fishNum;

    Animator animator;
    public GameObject goldPooPrefab;

    public bool canSelectFish = false;
    public GameObject flag;
    public GameObject gem;

    FeverTimeController feverController;

    /// <summary>
    /// Shared by every fish; once one fish shows the flag at start, later copies of the same kind
    /// stay unflagged.
    /// </summary>
    public static bool existFlag = false;
    // Use this for initialization
    void Awake()
    {
        animator = GetComponent<Animator>();
        // Requires an object named FeverButton with a FeverTimeController; FishPooEnd reads its
        // feverTime.
        feverController = GameObject.Find("FeverButton").GetComponent<FeverTimeController>();
    }
    void Start()
    {
        StartCoroutine(FishMove());
        StartCoroutine(ProduceGem());

        // The first drop comes after a random 0 to 1.2×pooTime seconds, then repeats at a fixed
        // per-fish interval between 0.8× and 1.2×pooTime. With pooTime 10, that is 0–12 s and then
        // every 8–12 s.
        InvokeRepeating("FishPoo", Random.Range(0f, DataManager.Instance.pooTime * 1.2f), Random.Range(DataManager.Instance.pooTime * 0.8f, DataManager.Instance.pooTime * 1.2f));
        float ran = Random.Range(0f, DataManager.Instance.pooTime);

        // Gives an extra drop at once when the roll is under 0.8; with pooTime 4 that happens one
        // time in five.
        if (ran < 0.8f)
        {
            FishPoo();
        }

        if(!existFlag && DataManager.Instance.competeFishNum == fishNum)
        {
            flag.SetActive(true);
            existFlag = true;
        }
    }
    IEnumerator ProduceGem()
    {
        while(true)
        {
            // Values run 0–899, so one roll in 900 yields a gem. With a roll every 5 seconds, that
            // averages about one gem per 75 minutes per fish.
            int prob = Random.Range(0, 900);
            if (prob < 1)
            {
                InstantiateGem();
            }
            yield return new WaitForSeconds(5f);
        }
    }

    void InstantiateGem()
    {
        SoundManager.Instance.GemPopupSound();
        GameObject go = Instantiate(gem, transform.position, Quaternion.identity);
        // The gem carries this fish's gemValue.
        go.GetComponent<GemController>().gemValue = gemValue;
    }

    IEnumerator FishMove()
    {
        while(true)
        {
            float moveTime = Random.Range(3f, 8f);
            float restTime = Random.Range(3f, 8f);

            int isFlip = Random.Range(0, 2);
            // Half of the cycles turn the fish around before it swims.
            if(isFlip == 0)
                Flip();

            while (moveTime >= 0)
            {
                // Translate works in local space, so after Flip's 180° turn on Y, Vector3.left
                // points the other way and the fish swims back.
                transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
                moveTime -= Time.deltaTime;
                yield return null;
            }

            yield return new WaitForSeconds(restTime);
        }        
    }

    void Flip()
    {
        transform.Rotate(0f, 180f, 0f);
    }

    void FishPoo()
    {
        // No coins drop while CraneController.bottleFull is set.
        if (!CraneController.bottleFull)
        {
            animator.SetTrigger("PooStart");
            // The coin appears 0.1 s after the animation trigger.
            Invoke("FishPooEnd", 0.1f);
        }
    }

    public void FishPooEnd()
    {
        GameObject goldpoo = CoinPooler.current.GetPooledObject();
        // The pool may run out, and then no coin is made.
        if (goldpoo == null) return;

        goldpoo.transform.position = transform.position;
        goldpoo.transform.rotation = Quaternion.identity;

        goldpoo.GetComponent<FishFarm_Gold>().gold = goldValue;

        // Size is 0.5 + 0.15·√goldValue, held between 0.7 and 4: goldValue 4 gives 0.8, and 100
        // gives 2.0.
        goldpoo.GetComponent<Transform>().localScale = new Vector3(Mathf.Clamp(0.5f + 0.15f * Mathf.Sqrt(goldValue), 0.7f, 4f), Mathf.Clamp(0.5f + 0.15f * Mathf.Sqrt(goldValue), 0.7f, 4f), 1f);

        goldpoo.SetActive(true);

        // Silent during fever time.
        if (!feverController.feverTime)
        {
            SoundManager.Instance.PooSound();
        }
    }
    void FishPooByClick()
    {
        if (!CraneController.bottleFull)
        {
            animator.SetTrigger("PooStart");
            // Unlike timed drops, the coin appears at once, with no 0.1 s delay.
            FishPooEndByClick();
        }
    }

    public void FishPooEndByClick()   // 탭할 때 생성되는 코인 값
    {
        GameObject goldpoo = CoinPooler.current.GetPooledObject();
        if (goldpoo == null) return;

        goldpoo.transform.position = transform.position;
        goldpoo.transform.rotation = Quaternion.identity;

        // Uses 30% of goldValue, truncated: 10 gives 3, and any goldValue under 4 gives 0.
        goldpoo.GetComponent<FishFarm_Gold>().gold = (int)(goldValue * 0.3f);

        // A smaller scale rule with a floor of 0.5: goldValue 100 gives 0.5 + 0.1·√30 ≈ 1.05.
        goldpoo.GetComponent<Transform>().localScale = new Vector3(Mathf.Clamp(0.5f + 0.1f * Mathf.Sqrt(goldValue * 0.3f), 0.5f, 4f), Mathf.Clamp(0.5f + 0.1f * Mathf.Sqrt(goldValue * 0.3f), 0.5f, 4f), 1f);

        goldpoo.SetActive(true);

        SoundManager.Instance.PooSound();
    }

    public void FishPooEndByFever()    // 피버타임에 생성되는 코인 값
    {
        GameObject goldpoo = CoinPooler.current.GetPooledObject();
        if (goldpoo == null) return;

        goldpoo.transform.position = transform.position;
        goldpoo.transform.rotation = Quaternion.identity;

        // Twice goldValue, and this path plays no sound.
        goldpoo.GetComponent<FishFarm_Gold>().gold = (int)(goldValue * 2f);

        // goldValue 100 gives 0.5 + 0.15·√200 ≈ 2.62.
        goldpoo.GetComponent<Transform>().localScale = new Vector3(Mathf.Clamp(0.5f + 0.15f * Mathf.Sqrt(goldValue * 2f), 0.7f, 4f), Mathf.Clamp(0.5f + 0.15f * Mathf.Sqrt(goldValue * 2f), 0.7f, 4f), 1f);

        goldpoo.SetActive(true);
    }

    void OnTouchDown()
    {
        if (canSelectFish)
        {
            // Every flag is hidden first, so only the tapped fish keeps one.
            GameObject[] fishes = GameObject.FindGameObjectsWithTag("FarmFish");

            for(int i = 0; i < fishes.Length; i++)
            {
                fishes[i].GetComponent<FishFarm_Fish>().flag.SetActive(false);
            }

            flag.SetActive(true);
            DataManager.Instance.competeFishNum = fishNum;
            // With selection mode on, SelectFishButton closes it and clears canSelectFish on the
            // gathered fish.
            GameObject.Find("FishFarmManager").SendMessage("SelectFishButton");
        }
        else
        {
            // Taps that land on UI over the fish are ignored.
            if (!IsPointerOverUIObject())
            {
                FishPooByClick();
            }
        }
    }

    /// <summary>
    /// Seconds the current drag has lasted; reset on release.
    /// </summary>
    float timer = 0;
    void OnMouseDrag()
    {
        if (IsPointerOverUIObject())
        {
            return;
        }

        timer += Time.deltaTime;

        // A hold of 0.3 s is needed before the fish follows the pointer, so short taps do not move
        // it.
        if (timer >= 0.3f)
        {
            Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Clamped to x −5.4..4.2 and y −4.4..−0.5; z becomes 0 rather than the spawn depth of
            // −5.
            transform.position = new Vector3(Mathf.Clamp(touchPos.x, -5.4f, 4.2f), Mathf.Clamp(touchPos.y, -4.4f, -0.5f), 0);
        }
    }

    void OnMouseUp()
    {
        timer = 0;
    }

    /// <summary>
    /// Raycasts through every EventSystem raycaster at the pointer position, and any hit at all
    /// returns true.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }
}
