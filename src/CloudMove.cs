/*
 * Places a cloud at a random spot off to the right and drifts it left while the game runs, at a
 * speed scaled by GameManager.shipSpeed. cloudNum selects the layer: higher numbers get larger,
 * faster, higher clouds at more negative z. When the cloud enters an Outbound trigger, it is
 * re-rolled and sent back to the right, so the same objects are reused.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour {

    public int cloudNum;

    float cloudSpeed;
    float cloudSize;

    float xAxis;
    float yAxis;

    Vector3 newPos;

	// Use this for initialization
	void Awake () {
        SetCloudInfo();
	}

    private void Start()
    {
        // Runs after Awake has set the colour, so the Weather object records it as this cloud's
        // daytime base.
        GameObject.Find("Weather").SendMessage("InitCloudColor");
    }

    // Update is called once per frame
    void Update () {
		if(GameManager.gameStart)
        {
            transform.Translate(Vector2.left * GameManager.shipSpeed * cloudSpeed * Time.deltaTime);
        }
	}

    void SetCloudInfo()
    {
        xAxis = Random.Range(12f, 30f);

        switch (cloudNum)
        {
            case 0:
                cloudSpeed = Random.Range(.1f, .2f);
                cloudSize = Random.Range(.5f, 1.2f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1f);
                // Brightness uses the truncated size: size 0.8 gives 205 + 0 = 205, and size 1.3
                // gives 205 + 35 = 240.
                GetComponent<SpriteRenderer>().color = new Color32((byte)(205 + (int)cloudSize * 35), (byte)(205 + (int)cloudSize * 35), (byte)(205 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(3.8f, 5f);
                newPos = new Vector3(xAxis, yAxis, 0f);
                break;
            case 1:
                cloudSpeed = Random.Range(0.2f, 0.3f);
                cloudSize = Random.Range(1f, 1.6f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1f);
                GetComponent<SpriteRenderer>().color = new Color32((byte)(205 + (int)cloudSize * 35), (byte)(205 + (int)cloudSize * 35), (byte)(205 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(4.1f, 5.5f);
                newPos = new Vector3(xAxis, yAxis, -2f);
                break;
            case 2:
                cloudSpeed = Random.Range(0.4f, 0.5f);
                cloudSize = Random.Range(1.4f, 2f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1f);
                GetComponent<SpriteRenderer>().color = new Color32((byte)(205 + (int)cloudSize * 35), (byte)(205 + (int)cloudSize * 35), (byte)(205 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(4.5f, 6f);
                newPos = new Vector3(xAxis, yAxis, -3f);
                break;
            default:
                // Other values change only speed and x: scale and colour stay as set in the scene,
                // and yAxis keeps its previous value, which is 0 on the first roll.
                cloudSpeed = Random.Range(0.05f, 0.2f);
                newPos = new Vector3(xAxis, yAxis, -1f);
                break;
        }
        transform.position = newPos;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.CompareTag("Outbound"))
        {
            SetCloudInfo();
        }
    }
}
