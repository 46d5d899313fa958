/*
 * Whale summoned by the pet skill. It moves right at speed units per second and destroys itself
 * after 10 s. On a 2D collision with an Item, Fish, etc or Octopus object, it credits catch counts
 * and fuel through GameManager and DataManager, plays a sound, leaves a cloud particle for 2 s,
 * and destroys the object.
 */
using UnityEngine;

public class Whale : MonoBehaviour
{
    public float speed;
    public GameObject cloudParticle;

    private GameManager gameManager;
    void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }
    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        // Translate moves in local space, so right follows the whale's rotation.
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    }

    //물고기와 충돌할 때, 점수 올려주기
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Item") || coll.gameObject.CompareTag("Fish") || coll.gameObject.CompareTag("etc") || coll.gameObject.CompareTag("Octopus"))
        {
            if (coll.gameObject.GetComponent<ItemController>() != null)
            {
                // Numbers below 100 count as fish and 100 to 102 as boxes; others are tallied only
                // in catchFishNum.
                if (coll.gameObject.GetComponent<ItemController>().itemNum < 100)
                {
                    gameManager.SetTotalCatchFishNum();
                }
                else if (coll.gameObject.GetComponent<ItemController>().itemNum >= 100 && coll.gameObject.GetComponent<ItemController>().itemNum < 103)
                {
                    gameManager.SetTotalBoxNum();
                }
                gameManager.catchFishNum[coll.gameObject.GetComponent<ItemController>().itemNum]++;
                // Mathf.Max keeps negative fuel values from reducing fuel: a fuelValue of -5 adds
                // 0.
                DataManager.Instance.currentFuel += Mathf.Max(coll.gameObject.GetComponent<ItemController>().fuelValue, 0);

                gameManager.fuelTextValue = Mathf.Max(coll.gameObject.GetComponent<ItemController>().fuelValue, 0);
                gameManager.SendMessage("GetItemText");
            }

            // Attack fish carry their own item number and fuel value, credited the same way.
            if (coll.gameObject.GetComponent<AttackFishController>() != null)
            {
                if (coll.gameObject.GetComponent<AttackFishController>().itemNum < 100)
                {
                    gameManager.SetTotalCatchFishNum();
                }
                gameManager.catchFishNum[coll.gameObject.GetComponent<AttackFishController>().itemNum]++;
                DataManager.Instance.currentFuel += Mathf.Max(coll.gameObject.GetComponent<AttackFishController>().fuelValue, 0);

                gameManager.fuelTextValue = Mathf.Max(coll.gameObject.GetComponent<AttackFishController>().fuelValue, 0);
                gameManager.SendMessage("GetItemText");
            }

            SoundManager.Instance.WhaleExplosionSound();
            // The cloud is spawned before the object is destroyed, so it still takes that object's
            // position.
            GameObject cloud = Instantiate(cloudParticle, coll.gameObject.transform.position, Quaternion.identity);
            Destroy(coll.gameObject);
            Destroy(cloud, 2f);
        }
    }
}
