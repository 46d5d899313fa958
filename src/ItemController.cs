/*
 * Moves a spawned item leftward in world space each frame until the harpoon catches it, after
 * which it follows the harpoon head. It destroys itself on entering an Outbound trigger.
 */
using UnityEngine;

public class ItemController : MonoBehaviour
{
    public int itemNum;

    public int fuelValue;

    public int scoreValue;

    public float moveSpeed;

    public float weight;

    public bool likePearl;

    public bool isGood = true;

    private bool moveable;

    private Transform harpoonHead;

    public bool isDragged;

    private void Awake()
    {

    }

    void Start()
    {
        harpoonHead = GameObject.FindGameObjectWithTag("HarpoonHead").GetComponent<Transform>();

        moveable = true;

        if (!likePearl)
        {
            // The random spread uses the base speed before the increase: base 2 and shipSpeed 5
            // give 2 + 4 ± 0.4, that is 5.6 to 6.4.
            moveSpeed += GameManager.shipSpeed * 0.8f + Random.Range(-(moveSpeed*0.2f),moveSpeed*0.2f);
        }
        else
        {
            // likePearl items get the ship-speed increase without any random spread.
            moveSpeed += GameManager.shipSpeed * 0.8f;
        }
    }

    private void Update()
    {
        if (moveable)
        {
            transform.Translate(Vector3.left * moveSpeed * Time.deltaTime, Space.World);
        }


        if (isDragged)
        {
            // Once caught, the item stops its own movement for good and is pinned to the harpoon
            // head every frame.
            DraggedByHarpoon();
        }
    }

    private void DraggedByHarpoon()
    {
        moveable = false;

        transform.position = harpoonHead.position;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Outbound"))
        {
            // Leaving the play area destroys the item, whether or not it is being carried.
            Destroy(this.gameObject);
        }

    }
}
