/*
 * Localizes the main scene's fixed texts once at start: Korean when the system language is Korean,
 * English for any other language. The texts cover the review prompt and its 5-gem reward message,
 * the result panel's headings and confirm button, the sell button and fish-shop header, and the
 * already-owned harpoon label. Each public Text field must be assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainSceneTranslate : MonoBehaviour {
    public Text reviewExplanationText;
    public Text yesReviewText;
    public Text noReviewText;

    public Text reviewAchieveGemText;
    public Text confirmReviewAchieveText;

    public Text resultFishText;
    public Text resultBoxText;
    public Text resultRankText;
    public Text resultConfirmText;

    public Text sellButtonText;
    public Text fishShopTopText;

    public Text alreadyPossessHarpoonText;
    // Use this for initialization
    void Start () {
		// Like the other translate components, this reads the language only once, in Start.
		if(Application.systemLanguage == SystemLanguage.Korean)
        {
            reviewExplanationText.text = "게임을 재미있게 플레이 하셨다면\n리뷰를 남겨주세요!\n무료보석 5개를 드립니다.";
            yesReviewText.text = "네";
            noReviewText.text = "아니오";

            reviewAchieveGemText.text = "보석 5개를 성공적으로 획득했습니다!\n축하합니다";
            confirmReviewAchieveText.text = "확인";

            resultFishText.text = "잡은 물고기";
            resultBoxText.text = "획득한 상자";
            resultRankText.text = "랭크 등록";
            resultConfirmText.text = "확인";

            sellButtonText.text = "판매";
            // The size tags set two font sizes inside one Text and only render as sizes when rich
            // text is enabled on that component.
            fishShopTopText.text = "<size=32>획득한 물고기</size>\n" +
            "<size=25>양식장에 저장할 물고기를 선택하세요. 저장하지 않는 물고기는 판매하고 골드를 얻습니다</size>";

            alreadyPossessHarpoonText.text = "이미 보유한 작살";
        }
        else
        {
            // The English strings are written to the same fields as the Korean ones, so both
            // branches must stay in step when a field is added.
            reviewExplanationText.text = "If you have fun playing the game, please rate us and collect 5 gems!";
            yesReviewText.text = "Yes";
            noReviewText.text = "No";

            reviewAchieveGemText.text = "successfully gained five gems!\nCongratulations!";
            confirmReviewAchieveText.text = "OK";

            resultFishText.text = "Caught Fish";
            resultBoxText.text = "Obtained Box";
            resultRankText.text = "Rank";
            resultConfirmText.text = "OK";

            sellButtonText.text = "Sell";
            fishShopTopText.text = "<size=32>Obtained Fish</size>\n" +
            "<size=25>Choose a fish to save on the fish farm. Fishes that are not saved gets sold to earn gold immediately.</size>";

            alreadyPossessHarpoonText.text = "A harpoon you already have";

        }
	}
} 
