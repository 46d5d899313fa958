/*
 * Scrolls a ground tile left at moveSpeed times the ship speed once the game starts, and jumps it
 * 38.4 units right when it hits a GroundColl trigger so the tiles keep looping.
 */
using UnityEngine;

public class GroundMove : MonoBehaviour
{
    public float moveSpeed;

	// Update is called once per frame
	void Update ()
    {
        if(GameManager.gameStart)
        {
            transform.Translate(Vector2.left * moveSpeed * GameManager.shipSpeed * Time.deltaTime);
        }
        else
        {
            return;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("GroundColl"))
        {
            transform.position = transform.position + new Vector3(38.4f, 0, 0);
        }
    }
}
