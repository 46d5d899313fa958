/*
 * Scrolls a sea tile left, slowly at 0.1 units a second before the game starts and at 0.8 times
 * the ship speed after, and moves it ahead when it hits a Shift trigger.
 */
using UnityEngine;

public class SeaMove : MonoBehaviour
{
    float BGBounds;

    void Start()
    {
        BGBounds = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    void Update ()
    {
        if(!GameManager.gameStart)
        {
            transform.Translate(Vector2.left * 0.1f * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector2.left * GameManager.shipSpeed * 0.8f * Time.deltaTime);
        }
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.CompareTag("Shift"))
        {
            // Jumps three of its own widths as measured in Start, e.g. a sprite 19.2 wide moves
            // 57.6 units right.
            transform.position += new Vector3(BGBounds * 3, 0, 0);
        }
    }
}
