/*
 * Scrolls this object left at the shared ship speed once the game has started, and destroys it
 * after it passes x = -40.
 */
using UnityEngine;

public class StartingPointCtrl : MonoBehaviour {

	void Update () {
        if (!GameManager.gameStart)
        {
            return;
        }

        transform.Translate(Vector2.left * GameManager.shipSpeed * Time.deltaTime);

        if(transform.position.x < -40f)
        {
            // Because this check repeats every frame during the one-second delay, Destroy is
            // requested again on each of those frames.
            Destroy(gameObject, 1f);
        }
	}
}
