/*
 * Gives a fish hit points that drop when it is tapped. Each qualifying touch subtracts
 * DataManager.Instance.tapDamage plus GameManager.shipBonusDamage, shrinks the bar, shows the
 * damage number at the fish, and destroys the fish at zero. Taps are ignored while the harpoon
 * drags the fish or when the pointer is over any UI element. In booster mode the fish is destroyed
 * on start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DamagableFishScript : MonoBehaviour {

    [SerializeField] private float currentHp;

    public float maxHp = 100f;

    public Transform hpImage;

    public bool isDragged;
    int count;

    RectTransform worldCanvasRect;
    Animator textAnim;
    Text damageText;

    ParticleSystem tapParticle;

    private void Awake()
    {
        tapParticle = GameObject.Find("TapAttack").GetComponent<ParticleSystem>();
        worldCanvasRect = GameObject.Find("WorldCanvas").GetComponent<RectTransform>();
        textAnim = GameObject.Find("DamageText").GetComponent<Animator>();
        damageText = GameObject.Find("DamageText").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {
        if(GameManager.booster)
        {
            Destroy(gameObject);
        }

        // Shifts the fish 3 units along negative z from its spawn depth.
        transform.position += new Vector3( 0f, 0f, -3f );

        currentHp = maxHp;

        HpBarChange();
    }

    private void OnTouchDown()
    {
        if(!isDragged && !IsPointerOverUIObject())
        {
            count++;
            SoundManager.Instance.TouchAttackSound();
            tapParticle.transform.position = gameObject.transform.position;
            tapParticle.Stop();
            tapParticle.Play();

            currentHp -= DataManager.Instance.tapDamage + GameManager.shipBonusDamage;
            HpBarChange();

            // One shared world-space canvas carries the damage text, so it is moved to this fish
            // before the animation is triggered.
            worldCanvasRect.anchoredPosition = new Vector2(transform.position.x, transform.position.y);

            damageText.text = "-" + (DataManager.Instance.tapDamage + GameManager.shipBonusDamage);
            textAnim.SetTrigger("Damage");

            if (currentHp <= 0f)
            {
                Debug.Log("Dead");
                SoundManager.Instance.AttackFishDeadSound();
                Destroy(gameObject);
            }
        }
    }

    void HpBarChange()
    {
        // Bar width is the remaining fraction: at 70 of 100 hp the scale is 0.7, and 130 damage
        // clamps to 0 for a scale of 0. The Epsilon check skips the update when maxHp is zero.
        currentHp = Mathf.Max(currentHp, 0f);
        if (maxHp > Mathf.Epsilon)
        {
            hpImage.localScale = new Vector3(currentHp / maxHp, 1f, 1f);
        }
    }

    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        System.Collections.Generic.List<RaycastResult> results = new System.Collections.Generic.List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // A hit on any UI element under the pointer counts as being over UI.
        return results.Count > 0;
    }
}
