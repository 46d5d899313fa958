/*
 * Moves any object tagged Coin that enters this trigger onto the Coin2 layer.
 */
using UnityEngine;

public class Effector : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Coin"))
        {
            coll.gameObject.layer = LayerMask.NameToLayer("Coin2");
        }
    }
}
