/*
 * Sets the fish-farm screen's texts once at start, in Korean on a Korean system and in English
 * otherwise. The texts cover a prompt to spend 3 gems to reactivate a button, its yes/no answers,
 * and a prompt to pick a companion fish.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishfarmTranslate : MonoBehaviour {
    public Text reactiveFeverButtonText;
    public Text yesFeverText;
    public Text noFeverText;

    public Text selectFishText;
    // Use this for initialization
    void Start () {
        // All four Text references must be assigned in both branches, or the first unassigned one
        // throws.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            reactiveFeverButtonText.text = "보석 3개를 사용하여 버튼을 활성화 하시겠습니까?";
            yesFeverText.text = "네";
            noFeverText.text = "아니오";
            selectFishText.text = "항해에 함께할 물고기를 선택해주세요\n특별한 효과를 부여해줍니다";
        }
        else
        {
            reactiveFeverButtonText.text = "Will you use 3 gems to activate the button?";
            yesFeverText.text = "Yes";
            noFeverText.text = "No";
            selectFishText.text = "Choose a fish to accompany you on the journey,\nit gives special attributes!";
        }
	}
}
