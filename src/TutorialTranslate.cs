/*
 * Sets the seven tutorial captions once at startup: Korean when the system language is Korean and
 * English otherwise. Each caption is a single Text reference, so an unassigned one throws an
 * exception and the assignments after it are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTranslate : MonoBehaviour {
	public Text goToFishfarmTutorialText;
	public Text redTouchTutorialText;
	public Text attackFishTutorialText;
	public Text resultTutorialText1;
	public Text resultTutorialText2;
	public Text shopTutorialText1;
	public Text shopTutorialText2;
    void Start () {
		if(Application.systemLanguage == SystemLanguage.Korean) {
			goToFishfarmTutorialText.text = "양식장에 보낸 물고기를 확인합니다";
			redTouchTutorialText.text = "버튼을 누를 때 마다\n더 빠르게 당깁니다";
			attackFishTutorialText.text = "체력바가 있는 물고기를 터치하면 데미지를 입혀\n제거할 수 있습니다\n-문구를 터치하면 게임이 진행됩니다-";
			resultTutorialText1.text = "잡은 물고기 중 양식장에 보낼 물고기를 선택합니다.\n양식장의 물고기는 골드를 자동으로 생산하고 항해에 데려갈 수 있습니다";
			resultTutorialText2.text = "양식장에 보내지 않은 \n나머지 물고기를 판매합니다";
			shopTutorialText1.text = "골드와 보석을 통해 새로운 배와 작살을 구매하고 장비를 교체하세요";
			// The color tags are Unity rich-text markup in hex RGBA. The 800 gold and 3 gems
			// appear here only as display text; this class does not award them.
			shopTutorialText2.text = "<color=#ffff00ff>골드 800</color>, <color=#ff0000ff>보석3개</color>를 획득하였습니다";
		}
		
		else {
			goToFishfarmTutorialText.text = "Check the fish sent to the farm";
			redTouchTutorialText.text = "Each time you press the button,it pulls faster";
			attackFishTutorialText.text = "You can remove fishes with health bar by touching on the fish\n-Touch the text to continue the game-";
			resultTutorialText1.text = "Pick the fish you want to send to the farm\nThe farm fish can automatically produce gold and take you to the voyage";
			resultTutorialText2.text = "The remaining fish that are not sent to the farm are sold.";
			shopTutorialText1.text = "Purchase new ship and harpoon and exchange equipment\nthrough gold and gems";
			shopTutorialText2.text = "Earned <color=#ffff00ff>800 gold</color> and <color=#ff0000ff>3 gems</color>";
		}
	}
}
