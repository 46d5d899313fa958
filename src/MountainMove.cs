/*
 * Scrolls the mountain backdrop left at 5% of the ship speed once the game starts, and puts it
 * back at (21, 0, 0) when it touches an Outbound trigger.
 */
using UnityEngine;

public class MountainMove : MonoBehaviour 
{
	// Update is called once per frame
	void Update ()
    {
        if(GameManager.gameStart)
        {
            transform.Translate(Vector3.left * GameManager.shipSpeed * Time.deltaTime * 0.05f);
        }
        else
        {
            return;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.CompareTag("Outbound"))
        {
            gameObject.transform.position = new Vector3(21, 0, 0);
        }
    }
}
