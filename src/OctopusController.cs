/*
 * Moves an octopus from its spawn to a random OctopusSpawn point. There it tints toward red,
 * bursts the shared BlackStorm ink effect, and disappears half a second later. A harpoon hit
 * before the burst cancels both phases; the octopus then swims away to the left and is destroyed
 * after two seconds. lerpVar carries progress through the move and is reset, so the colour phase
 * starts from the original colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OctopusController : MonoBehaviour
{
    public float moveSpeed;
    public float angrySpeed;

    GameObject[] destinationTrans;

    SpriteRenderer spriteRen;

    Vector3 startPos;
    Vector3 destinationPos;

    float lerpVar;

    Color32 colorRed = Color.red;

    ParticleSystem inkParticle;

    Color32 startColor;

    public GameObject hpSet;

    private void Awake()
    {
        spriteRen = GetComponent<SpriteRenderer>();
        destinationTrans = GameObject.FindGameObjectsWithTag("OctopusSpawn");
        inkParticle = GameObject.Find("BlackStorm").GetComponent<ParticleSystem>();
    }

    // Use this for initialization
    void Start()
    {
        startColor = spriteRen.color;
        startPos = gameObject.transform.position;
        StartCoroutine(MoveDestination());
    }

    IEnumerator MoveDestination()
    {
        int randomVar = Random.Range(0, destinationTrans.Length);
        destinationPos = destinationTrans[randomVar].transform.position;
        while (true)
        {
            lerpVar += Time.deltaTime * moveSpeed;
            transform.position = Vector3.Lerp(startPos, destinationPos, lerpVar);
            if (lerpVar > 1f)
            {
                lerpVar = 0f;
                break;
            }
            yield return null;
        }

        StartCoroutine(AngryAndPop());
    }

    IEnumerator AngryAndPop()
    {
        while (lerpVar <= 1f)
        {
            // The colour is set before lerpVar grows, so the last frame can stop just short of
            // full red; the phase lasts about 1/angrySpeed seconds.
            spriteRen.color = Color32.Lerp(startColor ,colorRed, lerpVar);
            lerpVar += Time.deltaTime * angrySpeed;
            yield return null;
        }

        SoundManager.Instance.BlackSwarmSound();
        inkParticle.Stop();
        inkParticle.Play();
        gameObject.GetComponent<Collider2D>().enabled = false;
        Destroy(gameObject, 0.5f);
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Harpoon"))
        {
            StopAllCoroutines();
            StartCoroutine(Runaway());
        }
    }

    IEnumerator Runaway()
    {
        hpSet.SetActive(false);
        Destroy(gameObject, 2f);
        // The collider is switched off, so the fleeing octopus cannot start another collision.
        gameObject.GetComponent<Collider2D>().enabled = false;
        while(true)
        {
            transform.Translate(Vector3.left * Time.deltaTime * 13f);
            yield return null;
        }
    }
}
