/*
 * Turns screen touches into 2D raycast hits and notifies the touched objects. Each frame with at
 * least one touch, every touch is converted to a world point and tested against colliders on
 * touchInputMask. Objects that are hit go into touchList, and those touched in the Began phase
 * receive OnTouchDown with the hit point.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchInput : MonoBehaviour {
    public LayerMask touchInputMask;
    List<GameObject> touchList = new List<GameObject>();
    GameObject[] touchesOld;
    RaycastHit2D hit;

    void Update()
    {
        if (Input.touchCount>0)
        {
            touchList.Clear();

            foreach (Touch touch in Input.touches)
            {
                Vector2 pos = Camera.main.ScreenToWorldPoint(touch.position);
                Ray2D ray = new Ray2D(pos, Vector2.zero);
                // A zero direction makes this a point test at the touch position, limited to
                // distance 20 and to the masked layers.
                hit = Physics2D.Raycast(ray.origin,ray.direction,20,touchInputMask);
                
                if(hit.collider != null)
                {
                    GameObject recipient = hit.transform.gameObject;
                    touchList.Add(recipient);
                    if (touch.phase == TouchPhase.Began)
                    {
                        recipient.SendMessage("OnTouchDown",hit.point, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

}
