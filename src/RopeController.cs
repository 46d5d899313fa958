/*
 * Draws the harpoon rope as a two-point LineRenderer. SetRope finds endPos by the RopeEnd tag and
 * sets up both points; it must run before Update redraws once GameManager.gameStart is set.
 * CalculateDirection publishes the normalized start-to-end direction in a static field.
 */
using UnityEngine;

public class RopeController : MonoBehaviour
{
    public static Vector3 draggingHarpoonVector = Vector3.zero;
    private LineRenderer ropeLine;
    public Transform startPos;
    public Transform endPos;

    void Awake()
    {
        ropeLine = GetComponent<LineRenderer>();
    }
    private void SetRope()
    {
        endPos = GameObject.FindGameObjectWithTag("RopeEnd").transform;
        LineRendererSetup();
    }
        // Update is called once per frame
    void Update()
    {
        if (!GameManager.gameStart)
        {
            return;
        }

        LineRendererUpdate();
    }

    void LineRendererSetup()
    {
        ropeLine.SetPosition(0, startPos.position);
        ropeLine.SetPosition(1, endPos.position);        
        ropeLine.SetColors(new Color32(175, 124, 78, 255), new Color32(175, 124, 78, 255));
        ropeLine.sortingLayerName = "effect";
        ropeLine.sortingOrder = 1;
    }
    void LineRendererUpdate()
    {
        // Only point 1 follows its transform; point 0 keeps the start position captured in
        // LineRendererSetup.
        ropeLine.SetPosition(1, endPos.position);
    }
    public void CalculateDirection()
    {
        // For example, start (0, 0, 0) and end (3, 4, 0) give (0.6, 0.8, 0).
        draggingHarpoonVector = (endPos.position - startPos.position).normalized;
    }
}
