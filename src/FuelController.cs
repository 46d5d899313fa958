/*
 * Spins its object about Z at rotateSpeed degrees per second, scaled by frame time.
 */
using UnityEngine;

public class FuelController : MonoBehaviour
{
    public float rotateSpeed = 30f;

    void Update()
    {
        transform.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
    }
}
