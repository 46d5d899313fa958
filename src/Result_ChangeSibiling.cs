/*
 * Moves this UI element first or last among its siblings, changing which siblings draw over it.
 */
using UnityEngine;

public class Result_ChangeSibiling : MonoBehaviour
{

    public void SetFirstSibiling()
    {
        gameObject.GetComponent<RectTransform>().SetAsFirstSibling();
    }

    public void SetLastSibiling()
    {
        gameObject.GetComponent<RectTransform>().SetAsLastSibling();
    }
}
