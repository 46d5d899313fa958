/*
 * Handles a collectible gem: the first click plays its animation, shows "+gemValue", adds gemValue
 * to DataManager's diamonds and asks FishFarmManager to refresh. After ten seconds, it triggers
 * its Destroy animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemController : MonoBehaviour
{
    public int gemValue = 2;

    public Text gemText;

    private Animator anim;

    /// <summary>
    /// Set on the first click so repeated clicks cannot add the gem value again.
    /// </summary>
    private bool clicked;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        Invoke("DisappearGem", 10f);
    }

    void OnMouseDown()
    {
        if(!clicked)
        {
            anim.SetTrigger("Click");
            SoundManager.Instance.GetGoldSound();
            gemText.text = "+"+gemValue;
            DataManager.Instance.currentDiamond += gemValue;
            GameObject.Find("FishFarmManager").SendMessage("ResetGold");
            clicked = true;
        }
    }

    private void DestroyItself()
    {
        Destroy(this.gameObject);
    }

    private void DisappearGem()
    {
        anim.SetTrigger("Destroy");
    }    
}
