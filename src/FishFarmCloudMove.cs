/*
 * Drifts a cloud sprite left across the farm sky and moves it back to the right when it touches an
 * Outbound trigger. cloudNum picks a depth band: higher numbers are larger, faster, higher and at
 * a smaller z. Start and SetCloudInfo roll the same random speed, size, tint and height per band;
 * they differ only in x, where Start scatters clouds across -12 to 45 and a respawn places them at
 * 12 to 20.
 */
using UnityEngine;

public class FishFarmCloudMove : MonoBehaviour
{
    public int cloudNum;
    float cloudSpeed;
    float cloudSize;
    float xAxis;
    float yAxis;
    Vector3 newPos;

    // Use this for initialization
    void Start ()
    {
        xAxis = Random.Range(-12f, 45f);

        switch (cloudNum)
        {
            case 0:
                cloudSpeed = Random.Range(0.1f, 0.2f);
                cloudSize = Random.Range(0.5f, 1.2f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1);
                // The tint uses the size truncated to an int: a size of 0.8 gives 0 and color
                // (195, 215, 215), while 1.3 gives 1 and (230, 250, 250), so clouds of size 1 or
                // more come out brighter.
                GetComponent<SpriteRenderer>().color = new Color32((byte)(195 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(3.1f, 4.2f);
                newPos = new Vector3(xAxis, yAxis, 8);
                break;
            case 1:
                cloudSpeed = Random.Range(0.2f, 0.3f);
                cloudSize = Random.Range(1f, 1.6f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1);
                GetComponent<SpriteRenderer>().color = new Color32((byte)(195 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(3.8f, 4.8f);
                newPos = new Vector3(xAxis, yAxis, 7);
                break;
            case 2:
                cloudSpeed = Random.Range(0.3f, 0.4f);
                cloudSize = Random.Range(1.4f, 2f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1);
                GetComponent<SpriteRenderer>().color = new Color32((byte)(195 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(4.5f, 5.5f);
                newPos = new Vector3(xAxis, yAxis, 6);
                break;
            // Any other cloudNum keeps its scene scale and color and only gets a speed and a spot;
            // its y is the field's initial 0 here.
            default:
                cloudSpeed = Random.Range(0.05f, 0.2f);
                newPos = new Vector3(xAxis, yAxis, 8);
                break;
        }

        transform.position = newPos;

        // Requires an active object named Weather in the scene, since GameObject.Find returns null
        // otherwise.
        GameObject.Find("Weather").SendMessage("InitCloudColor");
    }

    // Update is called once per frame
    void Update ()
    {
        // Speed is scaled by 1.5 per second, so a cloud rolled at 0.2 moves 0.3 units a second.
        transform.Translate(Vector2.left * cloudSpeed * 1.5f * Time.deltaTime);
    }

    void SetCloudInfo()
    {
        // Respawns at x 12 to 20 within the band's ranges, so recycled clouds re-enter from the
        // right instead of scattering across the whole starting range again.
        xAxis = Random.Range(12f, 20f);

        switch (cloudNum)
        {
            case 0:
                cloudSpeed = Random.Range(0.1f, 0.2f);
                cloudSize = Random.Range(0.5f, 1.2f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1);
                GetComponent<SpriteRenderer>().color = new Color32((byte)(195 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(3.1f, 4.2f);
                newPos = new Vector3(xAxis, yAxis, 8);
                break;
            case 1:
                cloudSpeed = Random.Range(0.2f, 0.3f);
                cloudSize = Random.Range(1f, 1.6f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1);
                GetComponent<SpriteRenderer>().color = new Color32((byte)(195 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(3.8f, 4.8f);
                newPos = new Vector3(xAxis, yAxis, 7);
                break;
            case 2:
                cloudSpeed = Random.Range(0.3f, 0.4f);
                cloudSize = Random.Range(1.4f, 2f);
                transform.localScale = new Vector3(cloudSize, cloudSize, 1);
                GetComponent<SpriteRenderer>().color = new Color32((byte)(195 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), (byte)(215 + (int)cloudSize * 35), 255);
                yAxis = Random.Range(4.5f, 5.5f);
                newPos = new Vector3(xAxis, yAxis, 6);
                break;
            // In this branch the y from the previous placement is kept.
            default:
                cloudSpeed = Random.Range(0.05f, 0.2f);
                newPos = new Vector3(xAxis, yAxis, 8);
                break;
        }
        transform.position = newPos;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.CompareTag("Outbound"))
        {
            SetCloudInfo();
        }
    }
}
