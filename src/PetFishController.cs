/*
 * Gives the player's chosen pet fish one ability, picked by DataManager.Instance.competeFishNum
 * when StartPetFishBehavior runs. It is either an active skill bound to the on-screen skill button
 * (whale, shield, fish spawn, hazard scatter) or a passive effect (periodic fish catch, harpoon
 * scale, sell-price multiplier, periodic heal). Awake caches scene objects by name, so
 * StartPetFishBehavior has to run after it. Each active skill returns early while
 * GameManager.booster is set; otherwise it does its effect and starts
 * ActiveSkillCoolTimeController. CatchFish and its iTween callback MoveBack share targetFish and
 * startPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PetFishController : MonoBehaviour
{
    /// <summary>
    /// Indexed by skill kind in StartPetFishBehavior: 0 fish spawn, 1 whale, 2 catch, 3 hazard
    /// scatter, 4 shield, 5 harpoon size, 6 heal, 7 sell price. All cases together need at least
    /// eight entries.
    /// </summary>
    public Sprite[] skillSprite;

    private Animator heartAnim;

    /// <summary>
    /// Static, so it can be read without a reference to this component; Invincible holds it true
    /// for durationTime seconds.
    /// </summary>
    public static bool invincible = false;
    /// <summary>
    /// Captured once in StartPetFishBehavior; the catch animation in MoveBack returns the pet here.
    /// </summary>
    private Vector3 startPos;

    //파티클 이펙트
    private ParticleSystem bubble;
    private ParticleSystem bite;
    //타겟이 된 물고기
    private GameObject targetFish;

    //게임 매니저
    private GameManager gameManager;

    public GameObject whale;

    private GameObject skillButton;
    private Image skillBGImage;
    private Image skillImage;
    private Image skillCoolTimeImage;

    /// <summary>
    /// Seconds, measured with Time.deltaTime. Each active-skill case overwrites this default;
    /// passive cases leave it unused.
    /// </summary>
    private float skillCoolTime = 300f;

    private ParticleSystem fishFoodEffect;
    private ParticleSystem speakerEffect;
    private ParticleSystem shieldEffect;

    /// <summary>
    /// Seconds of invincibility, set only by the shield cases; zero otherwise.
    /// </summary>
    private float durationTime;

    public Transform skillSpawnPos;
    /// <summary>
    /// SpawnFishSkill picks from indices 0 to 5 in pairs by distance travelled, so at least six
    /// prefabs are needed.
    /// </summary>
    public GameObject[] spawnFishSet;
    /// <summary>
    /// Enabled only by the passive cases, which bind no button listener.
    /// </summary>
    private Animator passiveAnim;

    /// <summary>
    /// GameObject.Find only finds active objects, so each named object must exist and be active at
    /// Awake, or the chained GetComponent throws.
    /// </summary>
    void Awake()
    {
        heartAnim = GameObject.Find("HeartAnim").GetComponent<Animator>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        bubble = GameObject.Find("bubble").GetComponent<ParticleSystem>();
        bite = GameObject.Find("attackFishBite").GetComponent<ParticleSystem>();
        skillButton = GameObject.Find("SkillButton");
        skillBGImage = GameObject.Find("SkillBGImage").GetComponent<Image>();
        skillImage = GameObject.Find("SkillImage").GetComponent<Image>();
        skillCoolTimeImage = GameObject.Find("CoolTimeImage").GetComponent<Image>();
        fishFoodEffect = GameObject.Find("fishfood").GetComponent<ParticleSystem>();
        speakerEffect = GameObject.Find("SpeakerEffect").GetComponent<ParticleSystem>();
        shieldEffect = GameObject.Find("ShieldEffect").GetComponent<ParticleSystem>();
        passiveAnim = GameObject.Find("passive").GetComponent<Animator>();
    }    
    //GameManager에서 호출 -> 펫 초기화 함수
    private void StartPetFishBehavior()
    {
        // Must be taken before CatchFish starts, since the first catch tweens back to this point.
        startPos = transform.position;
        //스킬 버튼 활성화
        ActiveSkillButton();
        // Numbers with no case fall to default, which leaves the button shown with no listener and
        // the sprite unchanged. AddListener appends, so each call of this method adds another
        // listener to the same button.
        switch(DataManager.Instance.competeFishNum)
        {
            //액티브 스킬
            #region 고래
            case 24:
                // The whale cases differ only in cooldown, from 85 s to 300 s.
                skillImage.sprite = skillSprite[1];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnWhale);
                skillCoolTime = 300f;
                break;
            case 32:
                skillImage.sprite = skillSprite[1];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnWhale);
                skillCoolTime = 200f;
                break;
            case 52:
                skillImage.sprite = skillSprite[1];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnWhale);
                skillCoolTime = 240f;
                break;
            case 58:
                skillImage.sprite = skillSprite[1];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnWhale);
                skillCoolTime = 85f;
                break;
                #endregion

            //무적
            #region 무적
            case 0:
                // Every shield case gives 3 s of invincibility; only the cooldown varies.
                skillImage.sprite = skillSprite[4];
                skillButton.GetComponent<Button>().onClick.AddListener(ShieldSkill);
                durationTime = 3f;
                skillCoolTime = 60f;
                break;
            case 6:
                skillImage.sprite = skillSprite[4];
                skillButton.GetComponent<Button>().onClick.AddListener(ShieldSkill);
                durationTime = 3f;
                skillCoolTime = 30f;
                break;
            case 25:
                skillImage.sprite = skillSprite[4];
                skillButton.GetComponent<Button>().onClick.AddListener(ShieldSkill);
                durationTime = 3f;
                skillCoolTime = 40f;
                break;
            case 28:
                skillImage.sprite = skillSprite[4];
                skillButton.GetComponent<Button>().onClick.AddListener(ShieldSkill);
                durationTime = 3f;
                skillCoolTime = 35f;
                break;
            case 51:
                skillImage.sprite = skillSprite[4];
                skillButton.GetComponent<Button>().onClick.AddListener(ShieldSkill);
                durationTime = 3f;
                skillCoolTime = 30f;
                break;
            case 57:
                skillImage.sprite = skillSprite[4];
                skillButton.GetComponent<Button>().onClick.AddListener(ShieldSkill);
                durationTime = 3f;
                skillCoolTime = 20f;
                break;
            case 73:
                skillImage.sprite = skillSprite[4];
                skillButton.GetComponent<Button>().onClick.AddListener(ShieldSkill);
                durationTime = 3f;
                skillCoolTime = 26f;
                break;            
            #endregion

            //물고기 소환
            #region 물고기 소환
            case 3:
                // Fish-spawn cases; the spawned set depends on moveDistance at click time.
                skillImage.sprite = skillSprite[0];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnFishSkill);
                skillCoolTime = 80f;
                break;
            case 22:
                skillImage.sprite = skillSprite[0];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnFishSkill);
                skillCoolTime = 70f;
                break;
            case 31:
                skillImage.sprite = skillSprite[0];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnFishSkill);
                skillCoolTime = 50f;
                break;
            case 72:
                skillImage.sprite = skillSprite[0];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnFishSkill);
                skillCoolTime = 55f;
                break;
            case 76:
                skillImage.sprite = skillSprite[0];
                skillButton.GetComponent<Button>().onClick.AddListener(SpawnFishSkill);
                skillCoolTime = 30f;
                break;
            #endregion

            //물고기 던지기
            #region 물고기 던지기
            case 80:
                // Passive catch: no listener is bound, and the argument is the base interval. For
                // example, 20 gives a random 14 to 26 s wait after each 2.6 s catch sequence.
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[2];
                StartCoroutine(CatchFish(20f));
                break;
            case 81:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[2];
                StartCoroutine(CatchFish(18f));
                break;
            case 82:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[2];
                StartCoroutine(CatchFish(16f));
                break;
            case 83:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[2];
                StartCoroutine(CatchFish(14f));
                break;
            case 84:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[2];
                StartCoroutine(CatchFish(12f));
                break;
            #endregion

            //작작 이펙트
            #region 작작 이펙트 
            case 2:
                // Hazard-scatter cases; a shorter cooldown allows more frequent use.
                skillImage.sprite = skillSprite[3];
                skillButton.GetComponent<Button>().onClick.AddListener(DestroyHazard);
                skillCoolTime = 45f;
                break;
            case 30:
                skillImage.sprite = skillSprite[3];
                skillButton.GetComponent<Button>().onClick.AddListener(DestroyHazard);
                skillCoolTime = 30f;
                break;
            case 34:
                skillImage.sprite = skillSprite[3];
                skillButton.GetComponent<Button>().onClick.AddListener(DestroyHazard);
                skillCoolTime = 18f;
                break;
            case 53:
                skillImage.sprite = skillSprite[3];
                skillButton.GetComponent<Button>().onClick.AddListener(DestroyHazard);
                skillCoolTime = 20f;
                break;
            case 56:
                skillImage.sprite = skillSprite[3];
                skillButton.GetComponent<Button>().onClick.AddListener(DestroyHazard);
                skillCoolTime = 14f;
                break;
            case 71:
                skillImage.sprite = skillSprite[3];
                skillButton.GetComponent<Button>().onClick.AddListener(DestroyHazard);
                skillCoolTime = 25f;
                break;
                #endregion                

            //패시브
            //하픈 크기 UP
            #region 하픈 크기 UP
            case 1:
                // The value is an absolute scale, not a factor: 1.4 sets the harpoon to (1.4, 1.4,
                // 1) whatever its previous scale.
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[5];
                HarpoonSizeUp(1.4f);
                break;
            case 23:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[5];
                HarpoonSizeUp(1.5f);
                break;
            case 29:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[5];
                HarpoonSizeUp(1.8f);
                break;
            case 70:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[5];
                HarpoonSizeUp(1.6f);
                break;
            case 74:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[5];
                HarpoonSizeUp(2.3f);
                break;
            #endregion
            
            //판매 가격 UP
            #region 판매 가격 UP
            case 5:
                // Only stores the multiplier on gameManager; applying it to sales happens there.
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[7];
                SellPriceUp(1.35f);
                break;
            case 21:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[7];
                SellPriceUp(1.2f);
                break;
            case 27:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[7];
                SellPriceUp(1.4f);
                break;
            case 50:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[7];
                SellPriceUp(1.3f);
                break;
            case 55:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[7];
                SellPriceUp(1.8f);
                break;
            #endregion

            //주기적 체력 획득
            #region 주기적 체력 획득
            case 4:
                // The heal amount goes to gameManager.petFishHealValue. HeartAnimation is invoked
                // by name every 10 s after a 10 s delay, so renaming that method silently stops
                // it.
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[6];
                gameManager.petFishHealValue = 2;
                InvokeRepeating("HeartAnimation", 10f, 10f);
                break;
            case 20:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[6];
                gameManager.petFishHealValue = 1;
                InvokeRepeating("HeartAnimation", 10f, 10f);
                break;
            case 26:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[6];
                gameManager.petFishHealValue = 3;
                InvokeRepeating("HeartAnimation", 10f, 10f);
                break;
            case 33:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[6];
                gameManager.petFishHealValue = 4;
                InvokeRepeating("HeartAnimation", 10f, 10f);
                break;
            case 54:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[6];
                gameManager.petFishHealValue = 5;
                InvokeRepeating("HeartAnimation", 10f, 10f);
                break;
            case 75:
                passiveAnim.enabled = true;
                skillImage.sprite = skillSprite[6];
                gameManager.petFishHealValue = 8;
                InvokeRepeating("HeartAnimation", 10f, 10f);
                break;
            #endregion

            // Unlisted fish get no skill.
            default:
                break;
        }
    }  

    // 액티브 스킬 끝났을 시, 버튼 활성화하기 위해 사용 
    private void ActiveSkillButton()
    {
        // Makes the button visible and enabled; whether it can be clicked is controlled separately
        // through interactable by the cooldown coroutine.
        skillBGImage.enabled = true;
        skillButton.GetComponent<Image>().enabled = true;
        skillImage.enabled = true;
        skillCoolTimeImage.enabled = true;
        skillButton.GetComponent<Button>().enabled = true;
    }

    // 스킬 시전 후, 쿨타임 적용
    private IEnumerator ActiveSkillCoolTimeController(float coolTime)
    {
        // Blocks the button and drains the overlay linearly. With coolTime 30, after 15 s
        // fillAmount is (30 - 15) / 30 = 0.5. A coolTime of 0 skips the loop and re-enables the
        // button at once.
        float timer = 0f;
        skillButton.GetComponent<Button>().interactable = false;
        skillCoolTimeImage.fillAmount = 1f;
        while (timer < coolTime)
        {
            timer += Time.deltaTime;
            skillCoolTimeImage.fillAmount = (coolTime - timer) / coolTime;
            yield return null;
        }
        skillButton.GetComponent<Button>().interactable = true;
    }

    //고래 스폰
    public void SpawnWhale()
    {
        //부스터 중에는 사용 불가
        if(GameManager.booster)
        {
            return;
        }
        // Spawns at a fixed world point; Whale then moves right and destroys itself after 10 s.
        Instantiate(whale, new Vector3(-25f, -2f, 0f), Quaternion.identity);
        SoundManager.Instance.WhaleSpawnSound();
        StartCoroutine(ActiveSkillCoolTimeController(skillCoolTime));
    }

    //물고기 소환 스킬
    public void SpawnFishSkill()
    {
        //부스터 중에는 사용 불가
        if (GameManager.booster)
        {
            return;
        }
        // Stop before Play restarts the effect from its beginning even if it is still playing.
        fishFoodEffect.Stop();
        fishFoodEffect.Play();
        SoundManager.Instance.FishfoodSound();
        // Bands are under 400, 400 to under 800, and 800 or more. Random.Range with ints excludes
        // the max, so moveDistance 500 picks index 2 or 3. A negative distance spawns nothing, but
        // the cooldown below still starts.
        if (gameManager.moveDistance >= 0f && gameManager.moveDistance < 400f)
        {
            GameObject fishfood = Instantiate(spawnFishSet[Random.Range(0, 2)], skillSpawnPos.position, Quaternion.identity);
            // Each spawned fish is removed after 80 s if still present.
            Destroy(fishfood, 80f);
        }
        else if (gameManager.moveDistance >= 400f && gameManager.moveDistance < 800f)
        {
            GameObject fishfood = Instantiate(spawnFishSet[Random.Range(2, 4)], skillSpawnPos.position, Quaternion.identity);
            Destroy(fishfood, 80f);
        }
        else if (gameManager.moveDistance >= 800f)
        {
            GameObject fishfood = Instantiate(spawnFishSet[Random.Range(4, 6)], skillSpawnPos.position, Quaternion.identity);
            Destroy(fishfood, 80f);
        }
        StartCoroutine(ActiveSkillCoolTimeController(skillCoolTime));
    }

    //적들을 도망시킨다.
    public void DestroyHazard()
    {
        //부스터 중에는 사용 불가
        if (GameManager.booster)
        {
            return;
        }
        SoundManager.Instance.DestroyHazardSound();
        speakerEffect.Play();
        // Finds every RunawayHazard but signals only those tagged Item, Octopus or etc.
        // FindRunawayPos untags its object, so a fleeing hazard is not signalled again.
        RunawayHazard[] runAwayHazards = (RunawayHazard[])FindObjectsOfType(typeof(RunawayHazard));
        for(int i = 0; i < runAwayHazards.Length; ++i)
        {
            if(runAwayHazards[i].gameObject.CompareTag("Item") || runAwayHazards[i].gameObject.CompareTag("Octopus") || runAwayHazards[i].gameObject.CompareTag("etc"))
            {
                // SendMessage calls FindRunawayPos by name, even though it is private there.
                runAwayHazards[i].SendMessage("FindRunawayPos");
            }
        }
        StartCoroutine(ActiveSkillCoolTimeController(skillCoolTime));
    }

    //플레이어 배를 무적화시킨다.
    public void ShieldSkill()
    {
        //부스터 중에는 사용 불가
        if (GameManager.booster)
        {
            return;
        }
        SoundManager.Instance.FlashSound();
        shieldEffect.Play();
        // Both coroutines run side by side: the 3 s shield ends long before any of the shield
        // cooldowns.
        StartCoroutine(Invincible());
        StartCoroutine(ActiveSkillCoolTimeController(skillCoolTime));
    }

    //무적화
    private IEnumerator Invincible()
    {
        // Frame-counted wait; the effect stops and the flag clears after timer reaches
        // durationTime.
        invincible = true;
        float timer = 0f;
        while(timer < durationTime)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        shieldEffect.Stop();
        invincible = false;
    }

    //하픈 사이즈 업
    public void HarpoonSizeUp(float size)
    {
        // Uses the first object found with the Harpoon tag; none found means a null reference
        // here.
        GameObject.FindGameObjectWithTag("Harpoon").transform.localScale = new Vector3(size, size, 1f);
    }

    public void SellPriceUp(float sellPrice)
    {
        gameManager.buff_increaseSellPrice = sellPrice;
    }
    //하트 애니메이션
    void HeartAnimation()
    {
        // Only the animation trigger is skipped during a booster.
        if (GameManager.booster)
        {
            return;
        }
        heartAnim.SetTrigger("Heart");
    }

    //물고기 던지기
    private IEnumerator CatchFish(float coolTime)
    {
        // Runs until the component's coroutines stop. During a booster it rechecks every 10 s
        // instead of catching.
        while (true)
        {
            if(GameManager.booster)
            {
                yield return new WaitForSeconds(10f);
                continue;
            }
            GameObject[] catchableFish = GameObject.FindGameObjectsWithTag("Fish");
            // Chosen before the fish check, so the random gap applies even when nothing was
            // caught.
            float time = Random.Range(coolTime * 0.7f, coolTime * 1.3f);

            if (catchableFish.Length != 0)
            {
                bubble.Stop();
                // Takes the last Fish-tagged object in the array Unity returns, not the nearest.
                targetFish = catchableFish[catchableFish.Length - 1];

                Vector3 dir = targetFish.transform.position - transform.position;
                // Faces the pet toward the fish: a direction of (1, 1) gives 45 degrees about z.
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                // Freezing the fish and disabling its collider keeps it in place and out of
                // collisions while the pet fetches it.
                targetFish.GetComponent<ItemController>().moveSpeed = 0f;
                targetFish.GetComponent<Collider2D>().enabled = false;

                // 0.6 s dash to just left of the fish; iTween then calls MoveBack on this object.
                iTween.MoveTo(this.gameObject, iTween.Hash("position", targetFish.transform.position + Vector3.left * 0.5f, "easeType", iTween.EaseType.easeInBack, "time", 0.6f, "oncomplete", "MoveBack", "oncompletetarget", this.gameObject));
            }
            // The 2 s plus 0.6 s waits match the tweens: 0.6 s out, then MoveBack's 1 s delay and
            // 1 s return, ending at about 2.6 s.
            yield return new WaitForSeconds(2f);
            this.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
            yield return new WaitForSeconds(0.6f);

            // After Destroy, Unity's null comparison reports the old target as null, so a round
            // with no fish scores nothing.
            if (targetFish != null)
            {
                bubble.Play();
                // Item numbers below 100 add to the total catch count; every item is tallied in
                // catchFishNum by its number.
                if (targetFish.GetComponent<ItemController>().itemNum < 100)
                {
                    gameManager.SetTotalCatchFishNum();
                }
                DataManager.Instance.currentFuel += targetFish.GetComponent<ItemController>().fuelValue;
                gameManager.catchFishNum[targetFish.GetComponent<ItemController>().itemNum]++;
                gameManager.fuelTextValue = targetFish.GetComponent<ItemController>().fuelValue;
                gameManager.SendMessage("GetItemText");
                SoundManager.Instance.GetGoldSound();
                Destroy(targetFish);
            }
            yield return new WaitForSeconds(time);
        }
    }

    //물고기 던지기 Callback 함수
    void MoveBack()
    {
        // Plays the bite at the fish, then after 1 s moves the pet back to startPos and the fish
        // to 0.5 right of it, shaking the fish meanwhile.
        bite.gameObject.transform.position = targetFish.transform.position;
        bite.Stop();
        bite.Play();
        SoundManager.Instance.TouchAttackSound();
        iTween.MoveTo(this.gameObject, iTween.Hash("position", startPos, "delay", 1f, "easeType", iTween.EaseType.easeOutQuad, "time", 1f));
        iTween.MoveTo(targetFish, iTween.Hash("position", startPos + Vector3.right * 0.5f, "delay", 1f, "easeType", iTween.EaseType.easeOutQuad, "time", 1f));
        iTween.ShakeRotation(targetFish, iTween.Hash("amount", new Vector3(4f, 4f, 8f), "looptype", iTween.LoopType.pingPong, "time", 0.4f, "delay",  0.1f));
    }
}
