/*
 * Poses the character while the harpoon is being reeled in: an angry face on the side the harpoon
 * points to, and an arm aligned with the harpoon and animated. StopDraggingHarpoon restores the
 * idle sprite, the rotations and the face's starting position.
 */
using UnityEngine;

public class HumanController : MonoBehaviour
{
    private GameObject harpoon;

    public GameObject arm;

    public SpriteRenderer face;

    public Sprite angryFace;
    public Sprite idleFace;

    private Vector3 defaultPos;

    public Transform leftDragging;
    public Transform rightDragging;
    public Transform faceTransform;

    void Start()
    {
        defaultPos = faceTransform.position;
    }

    /// <summary>
    /// Must run before DraggingHarpoon, which otherwise reads a null harpoon.
    /// </summary>
    private void SetHarpoon()
    {
        harpoon = GameObject.FindGameObjectWithTag("Harpoon");
    }

    public void DraggingHarpoon()
    {
        face.sprite = angryFace;

        // Below 90 degrees the face moves to the left anchor; otherwise it is mirrored by a
        // 180-degree Y turn and moved to the right anchor.
        if (harpoon.transform.eulerAngles.z < 90)
        {
            faceTransform.position = leftDragging.position;
        }
        else
        {
            faceTransform.Rotate(0,180,0);
            faceTransform.position = rightDragging.position;
        }

        arm.transform.rotation = harpoon.transform.rotation;
        // The arm copies the harpoon's rotation, then is turned a further −90 degrees about z.
        arm.transform.Rotate(new Vector3(0, 0, -90));

        arm.GetComponent<Animator>().SetBool("Dragging", true);

    }

    public void StopDraggingHarpoon()
    {
        face.sprite = idleFace;

        arm.transform.rotation = Quaternion.identity;

        arm.GetComponent<Animator>().SetBool("Dragging", false);

        // Resetting to identity also undoes the Y mirror applied while dragging.
        faceTransform.rotation = Quaternion.identity;
        faceTransform.position = defaultPos;
    }
}
