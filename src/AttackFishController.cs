/*
 * Moves an attacking fish from its spawn point to a randomly chosen AttackEnemySpawn position,
 * waits, then lunges at a point just below the player. After the lunge it flies on to DisappearPos
 * and destroys itself. Each leg is a lerp whose progress lives in lerpVar, which is reset to 0 at
 * the end of every leg so the next leg starts fresh. A hit drains fuel unless the pet fish is
 * invincible. Once isDragged is set, the fish abandons its path and follows the harpoon head
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackFishController : MonoBehaviour
{
    public int itemNum;
    public int fuelValue;
    public int scoreValue;

    public float moveSpeed;
    public float weight;
    public int attackDamage;
    public float waitTime;
    Transform harpoonHead;

    public bool isDragged;

    public bool isGood;

    GameObject[] attackPos;
    Vector3 playerPos;

    Vector3 startPos;
    Vector3 endPos;

    Vector3 disappearPos;

    float lerpVar;

    ParticleSystem attackParticle;

    public GameObject hpSet;

    private void Awake()
    {
        attackParticle = GameObject.FindGameObjectWithTag("AttackParticle").GetComponent<ParticleSystem>();
    }

    // Use this for initialization
    void Start()
    {
        playerPos = GameObject.Find("Player_SpawnPoint").GetComponent<Transform>().position + Vector3.down/2f;
        attackPos = GameObject.FindGameObjectsWithTag("AttackEnemySpawn");
        startPos = gameObject.transform.position;

        disappearPos = GameObject.Find("DisappearPos").GetComponent<Transform>().position;

        harpoonHead = GameObject.FindGameObjectWithTag("HarpoonHead").GetComponent<Transform>();
        StartCoroutine(MoveAttackPosition());
    }

    // Update is called once per frame
    void Update()
    {
        if(isDragged)
        {
            hpSet.SetActive(false);
            DraggedByHarpoon();
            // Called every frame while the fish is dragged, so the movement coroutines cannot
            // resume once the harpoon has it.
            StopAllCoroutines();
        }
    }

    void DraggedByHarpoon()
    {
        transform.position = harpoonHead.position;

        if (gameObject.GetComponent<DamagableFishScript>() != null)
        {
            gameObject.GetComponent<DamagableFishScript>().isDragged = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.CompareTag("Outbound"))
        {
            Destroy(gameObject);
        }
    }

    IEnumerator MoveAttackPosition()
    {
        int randomVar = Random.Range(0, attackPos.Length);

        endPos = attackPos[randomVar].transform.position;

        while (true)
        {
            lerpVar += Time.deltaTime * moveSpeed;
            // Vector3.Lerp clamps its factor to 1, so the overshoot frame before the break still
            // lands exactly on endPos; the leg takes about 1/moveSpeed seconds.
            transform.position = Vector3.Lerp(startPos, endPos, lerpVar);
            if (lerpVar > 1f)
            {
                lerpVar = 0f;
                break;
            }
            yield return null;
        }

        if(!GameManager.booster && !DataManager.Instance.attackFishTutorialEnd)
        {
            GameObject.Find("TutorialManager").SendMessage("AttackFishTutorial");
        }

        StartCoroutine(RotateAttackPosition());
    }

    IEnumerator RotateAttackPosition()
    {
        // Jitters the wait by up to a third either way and writes the result back to the field;
        // with waitTime 3, the delay falls between 2 and 4 seconds.
        waitTime += Random.Range(-waitTime/3f, waitTime/3f);

        yield return new WaitForSeconds(waitTime);

        // From here on, the fish takes no part in trigger or collision events during the lunge and
        // the retreat.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;

        Vector3 dir = playerPos - transform.position;

        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        // Atan2 gives the direction to the player in degrees; adding 180 turns the sprite's
        // negative x side toward the player.
        transform.rotation = Quaternion. AngleAxis(angle + 180, Vector3.forward);

        while(true)
        {
            lerpVar += Time.deltaTime * moveSpeed * 10f;
            transform.position = Vector3.Lerp(endPos, playerPos, lerpVar);

            if (lerpVar > 1f)
            {
                lerpVar = 0f;
                break;
            }

            yield return null;
        }

        if(!PetFishController.invincible)
        {
            SoundManager.Instance.FishAttackSound();

            iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0), "time", 0.5f));
            attackParticle.Play();

            DataManager.Instance.currentFuel -= attackDamage;

            // ResetFuel refreshes the gauge; GetItemText shows the negative amount set before it.
            GameObject.Find("GameManager").GetComponent<GameManager>().fuelTextValue = -attackDamage;
            GameObject.Find("GameManager").SendMessage("ResetFuel");
            GameObject.Find("GameManager").SendMessage("GetItemText");
        }
        else
        {
            SoundManager.Instance.DefendSound();
        }

        transform.rotation = Quaternion.identity;

        while (true)
        {
            lerpVar += Time.deltaTime * moveSpeed * 10f;
            transform.position = Vector3.Lerp(playerPos, disappearPos, lerpVar);

            if (lerpVar > 1f)
            {
                lerpVar = 0f;
                Destroy(gameObject);
            }

            yield return null;
        }
    }
}
