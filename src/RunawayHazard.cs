/*
 * Makes a hazard flee. FindRunawayPos, reached by name through SendMessage, stops and disables any
 * attack-fish or octopus controller, untags the object, and picks the nearest RunPos-tagged
 * object. Runaway then slides the hazard there and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunawayHazard : MonoBehaviour
{
    private GameObject[] awayPos;
    private float minimumDis;
    private Vector3 minimumPos;
    private Vector3 startPos;
    // Use this for initialization
    void Start()
    {
    }

    //도망
    void FindRunawayPos()
    {
        if (gameObject.GetComponent<AttackFishController>() != null)
        {
            gameObject.GetComponent<AttackFishController>().StopAllCoroutines();
            gameObject.GetComponent<AttackFishController>().enabled = false;
        }
        if (gameObject.GetComponent<OctopusController>() != null)
        {
            gameObject.GetComponent<OctopusController>().StopAllCoroutines();
            gameObject.GetComponent<OctopusController>().enabled = false;
        }
        // Untagging makes later tag checks, like DestroyHazard's, skip this object.
        gameObject.tag = "Untagged";
        startPos = transform.position;
        awayPos = GameObject.FindGameObjectsWithTag("RunPos");
        // Needs at least one RunPos object, or awayPos[0] throws. Squared distances keep the
        // nearest-first order without a square root.
        minimumDis = (awayPos[0].transform.position - startPos).sqrMagnitude;
        minimumPos = awayPos[0].transform.position;
        for(int i = 0; i<awayPos.Length; i++)
        {
            if((awayPos[i].transform.position - startPos).sqrMagnitude < minimumDis)
            {
                minimumDis = (awayPos[i].transform.position - startPos).sqrMagnitude;
                minimumPos = awayPos[i].transform.position;
            }
        }
        StartCoroutine(Runaway());
    }
    private IEnumerator Runaway()
    {
        float lerpVal = 0f;
        // lerpVal grows by deltaTime, so the trip takes about one second; halfway there after 0.5
        // s.
        while (lerpVal <= 1f)
        {
            transform.position = Vector3.Lerp(startPos, minimumPos, lerpVal);
            lerpVal += Time.deltaTime;
            yield return null;
        }
        Destroy(gameObject);
    }
}
