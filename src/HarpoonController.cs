/*
 * Drives a harpoon that sweeps back and forth while idle, flies outward once Shoot arms it, and
 * reels back after a hit without penetration, a Hazard contact or an outside request. Each Item or
 * Fish it strikes is added to pickedItem, and its weight goes into totalWeight, which slows the
 * return trip. Near its start point the harpoon snaps home, tallies the carried objects into fuel,
 * score and catch counts on GameManager and DataManager, and destroys them. Update runs the whole
 * cycle, and it does nothing before GameManager.gameStart is true or while GameManager.booster is
 * set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HarpoonController : MonoBehaviour
{
    public float rotateSpeed; // harpoon 회전속도

    [HideInInspector]
    public float accelation = 60f;

    /// <summary>
    /// Outbound speed is shootSpeed / harpoonWeight, so a weight of 2 gives 3 units per second.
    /// </summary>
    private float shootSpeed = 6f;

    /// <summary>
    /// Divisor in every travel speed, so it must be positive for the harpoon to move at a finite
    /// speed.
    /// </summary>
    public float harpoonWeight;

    /// <summary>
    /// Sum of the weights of carried objects, counted once per object by the isDragged guard in
    /// OnCollisionEnter2D and reset to 0 after unloading; it both slows the return and decides
    /// whether the touch button appears.
    /// </summary>
    public float totalWeight;
    
    private bool rotateLeft;
    
    private bool shoot;
   
    [HideInInspector]
    public bool returnPos;
    
    [HideInInspector]
    public bool notRotate;

    private bool dragging;

    /// <summary>
    /// When true, a hit does not start the return, so the harpoon keeps flying and can collect
    /// several objects.
    /// </summary>
    public bool penetration;

    /// <summary>
    /// When true, the collider stays enabled during the return, so objects can still be caught on
    /// the way back.
    /// </summary>
    public bool magnetic;

    private Vector3 defaultPos;

    public List<GameObject> pickedItem;

    private CircleCollider2D harpoonCollider;

    private GameManager gameManager;
    private Text getItemScoreText;

    /// <summary>
    /// Per-unload accumulators; they are zeroed after each tally so totals never carry over between
    /// shots.
    /// </summary>
    private int fuelSum;
    private int scoreSum;

    private ParticleSystem heartParticle;
    private ParticleSystem poisionParticle;

    /// <summary>
    /// Set if any carried object is marked good, but forced false when the fuel total is negative.
    /// </summary>
    private bool isGood;

    /// <summary>
    /// Seconds left during which the idle sweep is paused; Update counts it down.
    /// </summary>
    public float notRotateTime;

    private ParticleSystem snapEffect;

    private void Awake()
    {
        // Every lookup here uses a scene name or tag, so each of those objects must exist when
        // this component wakes, or GetComponent is called on null.
        harpoonCollider = GetComponent<CircleCollider2D>();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        getItemScoreText = GameObject.Find("ScoreText").GetComponent<Text>();
        heartParticle = GameObject.FindGameObjectWithTag("Heart").GetComponent<ParticleSystem>();
        poisionParticle = GameObject.Find("PoisionEffect").GetComponent<ParticleSystem>();
        snapEffect = GameObject.Find("snapEffect").GetComponent<ParticleSystem>();
    }

    void Start()
    {
        defaultPos = transform.position;

        // The collider stays off until the harpoon is fired, so the aiming sweep cannot catch
        // anything.
        harpoonCollider.enabled = false;
    }

    /// <summary>
    /// Sweeps the z angle between roughly 12 and 168 degrees. Direction flips only after a step has
    /// passed a bound, so the angle can overshoot by one frame's step; at rotateSpeed 90 one pass
    /// of 156 degrees takes about 1.7 seconds.
    /// </summary>
    private void NormalRotation()
    {
        if (rotateLeft == false)
        {
            transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime);
            if (transform.eulerAngles.z >= 168)
            {
                rotateLeft = true;
            }
        }
        else
        {
            transform.Rotate(Vector3.back * rotateSpeed * Time.deltaTime);
            if (transform.eulerAngles.z <= 12)
            {
                rotateLeft = false;
            }
        }
    }
    /// <summary>
    /// Cooldown set to 0.2 seconds after each unload; Shoot is ignored until it reaches zero.
    /// </summary>
    private float reloadTimer;

    /// <summary>
    /// Arms the shot only when the cooldown has run out. The line sprite is hidden whenever shoot
    /// is true, including a call made while already in flight.
    /// </summary>
    public void Shoot()
    {
        if(reloadTimer <= 0)
            shoot = true;

        if (shoot)
        {
            if (GameObject.Find("HarpoonLine") != null) {
                GameObject.Find("HarpoonLine").GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }

    private void Update()
    {
        // Freezes rotation, flight and cooldowns until the game starts and while a booster is
        // active.
        if (GameManager.gameStart == false || GameManager.booster)
            return;

        if (notRotateTime > 0)
        {
            notRotate = true;
            notRotateTime -= Time.deltaTime;
        }
        else
        {
            notRotate = false;
        }

        if(reloadTimer > 0)
        {
            reloadTimer -= Time.deltaTime;
        }

        if (!shoot)
        {
            if (notRotate == false)
            {
                NormalRotation();
            }
            // Re-disabled every idle frame, so a collider turned on elsewhere cannot stay active
            // while aiming.
            harpoonCollider.enabled = false;
        }

        if (shoot)
        {
            if (returnPos == false)
            {
                harpoonCollider.enabled = true;
                transform.Translate(Vector3.left * shootSpeed / harpoonWeight * Time.deltaTime);
            }
            else
            {
                if (!magnetic)
                {
                    harpoonCollider.enabled = false;
                }
                if (pickedItem.Count == 0)
                {
                    // An empty return moves at strength / harpoonWeight, with no extra strength
                    // applied.
                    transform.Translate(Vector3.right * DataManager.Instance.strength / harpoonWeight * Time.deltaTime);
                }
                else
                {
                    // Runs once per loaded return: it notifies Human, and it shows the touch
                    // button only if the load weighs more than 0.1.
                    if (dragging == false)
                    {
                        GameObject.Find("Human").SendMessage("DraggingHarpoon");

                        if(totalWeight > 0.1f)
                            gameManager.ActiveTouchButton();

                        dragging = true;
                    }

                    // Speed is (strength + additionalStrength × (1 + totalWeight × 0.01)) /
                    // (harpoonWeight + totalWeight), with a floor of 0.3. For example, strength
                    // 10, additionalStrength 2, totalWeight 20 and harpoonWeight 2 give 12.4 / 22
                    // ≈ 0.56; with totalWeight 100 the result is 14 / 102 ≈ 0.14, which is clamped
                    // to 0.3.
                    transform.Translate(Vector3.right * Mathf.Clamp((DataManager.Instance.strength + GameManager.additionalStrength * (1f + (totalWeight * 0.01f))) / (harpoonWeight + totalWeight), 0.3f, float.PositiveInfinity) * Time.deltaTime);                   
                }

                // Arrival means being within 30 units of a point 30 units above the start
                // position; comparing squared distances avoids a square root.
                if (Vector3.SqrMagnitude(transform.position - (defaultPos + new Vector3(0, 30, 0))) < 30*30)
                {
                    gameManager.EnableHarpoonLine();

                    GameManager.activeTouchButton = false;
                    GameObject.Find("Human").SendMessage("StopDraggingHarpoon");
                    dragging = false;
                    returnPos = false;
                    shoot = false;

                    // Snaps exactly home, because the arrival test fires before the start position
                    // is actually reached.
                    transform.position = defaultPos;

                    if (pickedItem.Count !=0)
                    {
                        // The first pass only decides isGood, stopping at the first good object
                        // found.
                        for (int i = 0; i < pickedItem.Count; i++)
                        {
                            if (pickedItem[i].GetComponent<ItemController>() != null)
                            {
                                if (pickedItem[i].GetComponent<ItemController>().isGood == true)
                                {
                                    isGood = true;
                                    break;
                                }
                            }
                            if (pickedItem[i].GetComponent<AttackFishController>()!= null)
                            {
                                if (pickedItem[i].GetComponent<AttackFishController>().isGood == true)
                                {
                                    isGood = true;
                                    break;
                                }
                            }
                        }

                        // itemNum below 100 counts as a fish and 100–102 as a box; catchFishNum is
                        // indexed by itemNum, so the array must cover every number in use.
                        for (int i = 0; i < pickedItem.Count; i++)
                        {
                            if (pickedItem[i].GetComponent<ItemController>() != null)
                            {
                                if (pickedItem[i].GetComponent<ItemController>().itemNum < 100)
                                {
                                    gameManager.SetTotalCatchFishNum();
                                }
                                else if (pickedItem[i].GetComponent<ItemController>().itemNum < 103 && pickedItem[i].GetComponent<ItemController>().itemNum >= 100)
                                {
                                    gameManager.SetTotalBoxNum();
                                }

                                gameManager.catchFishNum[pickedItem[i].GetComponent<ItemController>().itemNum]++;

                                // Positive fuel gets GameManager.shipBonusHeal added; negative
                                // fuel is dropped while the pet fish is invincible.
                                if (pickedItem[i].GetComponent<ItemController>().fuelValue > 0)
                                {
                                    fuelSum = fuelSum + pickedItem[i].GetComponent<ItemController>().fuelValue + GameManager.shipBonusHeal;
                                }
                                else
                                {
                                    if (PetFishController.invincible == false)
                                    {
                                        fuelSum += pickedItem[i].GetComponent<ItemController>().fuelValue;
                                    }

                                }
                                scoreSum += pickedItem[i].GetComponent<ItemController>().scoreValue;
                            }
                            else if (pickedItem[i].GetComponent<AttackFishController>() != null)
                            {
                                if (pickedItem[i].GetComponent<AttackFishController>().itemNum < 100)
                                {
                                    gameManager.SetTotalCatchFishNum();
                                }

                                gameManager.catchFishNum[pickedItem[i].GetComponent<AttackFishController>().itemNum]++;

                                // Attack fish always get the bonus heal added, whatever the sign
                                // of their fuel value.
                                fuelSum = fuelSum + pickedItem[i].GetComponent<AttackFishController>().fuelValue + GameManager.shipBonusHeal;
                                scoreSum += pickedItem[i].GetComponent<AttackFishController>().scoreValue;

                            }
                            Destroy(pickedItem[i]);
                        }

                        // Clearing the list and the weight here readies the harpoon for its next
                        // shot.
                        pickedItem.Clear();
                        totalWeight = 0;

                        gameManager.fuelTextValue = fuelSum;
                        
                        // A net fuel loss plays the poison sound and effect and cancels the heart
                        // effect below.
                        if (fuelSum < 0)
                        {
                            SoundManager.Instance.PoisionSound();
                           
                            isGood = false;
                            poisionParticle.Stop();
                            poisionParticle.Play();
                        }

                        if (fuelSum != 0)
                        {
                            gameManager.GetItemText();
                        }

                        // A score of zero leaves the text unchanged and skips GetScoreText.
                        if (scoreSum > 0)
                        {
                            getItemScoreText.text = "+" + scoreSum;

                        }else if (scoreSum < 0)
                        {
                            getItemScoreText.text = "-" + Mathf.Abs(scoreSum);
                        }

                        if (scoreSum != 0)
                            gameManager.GetScoreText();

                        if (isGood)
                        {
                            heartParticle.Stop();
                            heartParticle.Play();
                            SoundManager.Instance.GetGoldSound();
                        }

                        DataManager.Instance.currentFuel += fuelSum;
                        gameManager.scoreValue += scoreSum;

                        gameManager.ResetScoreText();

                        // While the pet fish is invincible, the fuel is still added but ResetFuel
                        // is not called.
                        if (!PetFishController.invincible)
                        {
                            gameManager.ResetFuel();
                        }

                        fuelSum = 0;
                        scoreSum = 0;
                        isGood = false;
                        reloadTimer = 0.2f;
                    }
                }



            }
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Retagging to Untagged keeps the same object from passing this check on a later contact.
        if (coll.gameObject.CompareTag("Item") || coll.gameObject.CompareTag("Fish"))
        {
            coll.gameObject.tag = "Untagged";
            
            snapEffect.transform.position = GameObject.FindGameObjectWithTag("HarpoonHead").transform.position;
            snapEffect.Stop();
            snapEffect.Play();

            SoundManager.Instance.HitSound();

            // BreakRock objects are sent CheckHarpoonAbility before being added to the list like
            // any other catch.
            if (coll.gameObject.GetComponent<BreakRock>() != null)
            {   
                coll.gameObject.SendMessage("CheckHarpoonAbility");
            }
            pickedItem.Add(coll.gameObject);

            // Walks the whole list on every hit; the isDragged flag keeps each object's weight
            // from being added twice. Turning off the object's collider stops further contacts.
            for (int i = 0; i < pickedItem.Count; i++)
            {

                if (pickedItem[i].GetComponent<ItemController>() != null)
                {
                    ItemController temp = pickedItem[i].GetComponent<ItemController>();
                    
                    if (!temp.isDragged)
                        totalWeight += temp.weight;
                    temp.isDragged = true;

                    pickedItem[i].GetComponent<Collider2D>().enabled = false;
                    
                }
                else if (pickedItem[i].GetComponent<AttackFishController>() != null)
                {
                    AttackFishController temp = pickedItem[i].GetComponent<AttackFishController>();

                    if (!temp.isDragged)
                        totalWeight += temp.weight;
                    temp.isDragged = true;

                    pickedItem[i].GetComponent<Collider2D>().enabled = false;
                }

            }

            if (penetration == false)
            {
                returnPos = true;
            }
        }

    }

    /// <summary>
    /// Touching a Hazard trigger starts the return on any frame of contact, even with penetration
    /// enabled.
    /// </summary>
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Hazard"))
        {
            returnPos = true;
        }
    }

    /// <summary>
    /// Raycasts all event-system targets at the mouse position and reports whether any were hit.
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
