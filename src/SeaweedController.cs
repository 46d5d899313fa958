/*
 * Drifts seaweed to the left at 0.8 times GameManager.shipSpeed until the harpoon touches it. For
 * the listed equippedHarpoonNum values the seaweed is destroyed at once. Otherwise it sticks to
 * the harpoon, loses its tag and collider, sets the harpoon's notRotateTime and returnPos, and is
 * destroyed after keepTime seconds.
 */
using UnityEngine;

public class SeaweedController : MonoBehaviour
{
    GameObject harpoon;
    public Sprite stickedSeaweed;

    float moveSpeed;
    public float keepTime;

    SpriteRenderer spriteRenderer;

    bool notMove;

    private void Awake()
    {
        harpoon = GameObject.FindGameObjectWithTag("Harpoon");
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Use this for initialization
    void Start()
    {
        // moveSpeed starts at 0, so the speed comes only from the ship speed, read once here.
        moveSpeed += GameManager.shipSpeed * .8f;
    }

    // Update is called once per frame
    void Update()
    {
        if(!notMove)
            transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Harpoon"))
        {
            if (DataManager.Instance.equippedHarpoonNum == 12 ||
                DataManager.Instance.equippedHarpoonNum == 18 ||
                DataManager.Instance.equippedHarpoonNum == 21
                )
            {
                Destroy(gameObject);
            }
            else
            {
                gameObject.tag = "Untagged";
                notMove = true;

                gameObject.GetComponent<Collider2D>().enabled = false;
                spriteRenderer.sprite = stickedSeaweed;
                // Parenting makes the seaweed follow the harpoon; the local position and rotation
                // are set after parenting, so they are relative to the harpoon.
                gameObject.transform.parent = harpoon.transform;
                gameObject.transform.localPosition = new Vector3(-0.5f, 0f, 0f);
                gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 270f));
                GameObject.FindGameObjectWithTag("Harpoon").GetComponent<HarpoonController>().notRotateTime = keepTime;
                harpoon.GetComponent<HarpoonController>().returnPos = true;
                Destroy(gameObject, keepTime);
            }
        }
    }
}
