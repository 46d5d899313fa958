/*
 * Once the game starts, slides the camera from its starting spot to (0, 0, -10) over about one
 * second, then switches itself off.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    float lerpVar;
    Vector3 startPos;

	void Start ()
    {
        startPos = transform.position;
	}
	
	void Update ()
    {
        if (!GameManager.gameStart)
        {
            return;
        }

        if (lerpVar > 1)
        {
            gameObject.GetComponent<CameraMove>().enabled = false;
        }

        lerpVar += Time.deltaTime;
        // Lerp clamps lerpVar above 1, so the last frame lands exactly on the target.
        transform.position = Vector3.Lerp(startPos, new Vector3(0, 0, -10), lerpVar);
	}
}
