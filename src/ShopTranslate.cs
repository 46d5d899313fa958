/*
 * Localizes the shop, inventory and in-app purchase labels at startup by picking one of two fixed
 * string sets: Korean when the device's system language is Korean, and English for every other
 * system language. Unity calls Start once. Start first runs five helper methods, covering prices,
 * upgrade titles, harpoon boxes, gem and gold packs, and the shared tab and button captions. It
 * then fills the ship names, the ship and harpoon descriptions and the stat labels inside each
 * ship and harpoon entry itself. Every step writes to its own Text references assigned in the
 * Inspector, so the steps do not overwrite each other. A missing reference or a too-short array
 * throws an exception and skips whatever Start had not yet reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTranslate : MonoBehaviour {
	/// <summary>
	/// Ship names indexed by ship number. Only elements 1 through 15 are written, so the array
	/// needs at least 16 entries, and element 0 keeps whatever text the scene gives it in both
	/// languages.
	/// </summary>
	public Text[] shipTitleText;
	/// <summary>
	/// Shop descriptions for ships 1 through 15. Element 0 is never written, matching the title
	/// array, while the inventory array below also covers ship 0.
	/// </summary>
	public Text[] shipExplanationText;
	/// <summary>
	/// Inventory descriptions for ships 0 through 15, so at least 16 entries. Each mirrors the
	/// matching shop description apart from the rich-text size of the bonus line and, in some
	/// Korean entries, the wording of that line.
	/// </summary>
	public Text[] shipInventoryExplanationText;
	/// <summary>
	/// Harpoon feature lists for harpoons 0 through 21, so the array needs at least 22 entries.
	/// </summary>
	public Text[] harpoonInventoryExplanationText;

	public Text[] shopShipHpText; //shipPrefab에 존재하는 객체
	public Text[] shopShipSpeedText; //shipPrefab에 존재하지 않는 객체가 있으므로 null로 초기화
	/// <summary>
	/// The ship stat loop in Start runs up to shopShipHpText.Length and reads this array and the
	/// three inventory arrays below at that same index. Each of them must therefore be at least as
	/// long as shopShipHpText, though individual entries may be null and are then skipped.
	/// </summary>
	public Text[] shopShipConsumeText; 

	public Text[] inventoryShipHpText;
	public Text[] inventoryShipSpeedText;
	public Text[] inventoryShipConsumeText;

	/// <summary>
	/// The harpoon stat loop is bounded by this array's length and reads the rotate and speed
	/// arrays at the same index, so both must be at least as long. Null entries in any of the three
	/// are skipped.
	/// </summary>
	public Text[] inventoryHarpoonColliderText;
	public Text[] inventoryHarpoonRotateText;
	public Text[] inventoryHarpoonSpeedText;

	/// <summary>
	/// Three upgrade titles at indices 0 to 2; the array must have at least three entries.
	/// </summary>
	public Text[] shopUpgradeTitleText;

	/// <summary>
	/// Three box tiers at indices 0 to 2. The title and the explanation for a tier share the same
	/// index.
	/// </summary>
	public Text[] shopHarpoonTitleText;
	public Text[] shopHarpoonExplanationText;

	/// <summary>
	/// Seven pack entries: indices 0 to 3 are gem packs and 4 to 6 are gold packs, and a title and
	/// its explanation share an index. The amounts written in the explanations are display text
	/// only; nothing in this class grants them.
	/// </summary>
	public Text[] shopGemMoneyTitleText;
	public Text[] shopGemMoneyExplanationText;

	public Text alreadyPossessHarpoonText;

	public Text shop_leftTitleShipText;
	public Text shop_leftTitleHarpoonText;
	public Text shop_leftTitleUpgradeText;
	public Text shop_leftTitleGemText;

	public Text inventory_leftTitleShipText;
	public Text inventory_leftTitleHarpoonText;

	/// <summary>
	/// Every element of these two arrays receives the same caption with no null check, so each
	/// entry must be assigned.
	/// </summary>
	public Text[] purchaseText;
	public Text[] equippedText;

	/// <summary>
	/// Every unit label receives the same currency code without a null check. The price array is
	/// addressed by fixed index and needs at least four entries.
	/// </summary>
	public Text[] iapUnitText;
	public Text[] iapPriceText;

	public Text harpoonAcceptText;

	/// <summary>
	/// Writes the currency code and the price strings as fixed text chosen by system language, not
	/// by region. For example, a device set to Japanese takes the else branch and shows USD with
	/// 0.99 in slot 0. Nothing here reads a price from a store.
	/// </summary>
	void IapPriceText() {
		if(Application.systemLanguage == SystemLanguage.Korean) {
			for(int i =0; i < iapUnitText.Length; i++) {
				iapUnitText[i].text = "KRW";
			}
			
			// Price slots are written by fixed index in both branches, so the order of the four
			// purchase entries in the Inspector decides which price each one shows.
			iapPriceText[0].text = "1,000";
			iapPriceText[1].text = "5,000";
			iapPriceText[2].text = "10,000";
			iapPriceText[3].text = "50,000";
		}
		
		else {
			for(int i =0; i < iapUnitText.Length; i++) {
				iapUnitText[i].text = "USD";
			}
			
			iapPriceText[0].text = "0.99";
			iapPriceText[1].text = "3.99";
			iapPriceText[2].text = "8.49";
			iapPriceText[3].text = "41.99";
		}
	}

	/// <summary>
	/// Sets the left-hand tab titles of the shop and the inventory and the purchase and equipped
	/// captions. The two loops walk the whole arrays, so their lengths can change in the Inspector,
	/// while the six single labels must all be assigned.
	/// </summary>
	void SetShopETCButtonText() {
		if(Application.systemLanguage == SystemLanguage.Korean) {
			shop_leftTitleShipText.text = "배";
			shop_leftTitleHarpoonText.text = "작살뽑기";
			shop_leftTitleUpgradeText.text = "업그레이드";
			shop_leftTitleGemText.text = "보석";
			
			inventory_leftTitleShipText.text = "배";
			inventory_leftTitleHarpoonText.text = "작살";
			
			for(int i = 0; i < purchaseText.Length; i++) {
				purchaseText[i].text = "구매";
			}
			
			for(int i = 0; i < equippedText.Length; i++) {
				equippedText[i].text = "장착중";
			}
		}
		
		else {
			shop_leftTitleShipText.text = "Boat";
			shop_leftTitleHarpoonText.text = "Harpoon";
			shop_leftTitleUpgradeText.text = "Upgrade";
			shop_leftTitleGemText.text = "Gems";
			
			inventory_leftTitleShipText.text = "Boat";
			inventory_leftTitleHarpoonText.text = "Harpoon";
			
			for(int i = 0; i < purchaseText.Length; i++) {
				purchaseText[i].text = "Purchase";
			}
			
			for(int i = 0; i < equippedText.Length; i++) {
				equippedText[i].text = "Equipped";
			}
		}
	}
	
	void SetUpgradeText() {
		if(Application.systemLanguage == SystemLanguage.Korean) {
			shopUpgradeTitleText[0].text = "크레인 강화";
			shopUpgradeTitleText[1].text = "양식장 강화";
			shopUpgradeTitleText[2].text = "데미지 강화";
		}
		
		else {
			shopUpgradeTitleText[0].text = "Crane";
			shopUpgradeTitleText[1].text = "Fishfarm";
			shopUpgradeTitleText[2].text = "Damage up";
		}
	}

	/// <summary>
	/// Fills the three box tiers by index and also sets two single labels that sit outside the tier
	/// arrays, so those two references must be assigned as well.
	/// </summary>
	void SetHarpoonBoxText() {
		if(Application.systemLanguage == SystemLanguage.Korean) {
			shopHarpoonTitleText[0].text = "하급작살뽑기";
			shopHarpoonTitleText[1].text = "중급작살뽑기";
			shopHarpoonTitleText[2].text = "고급작살뽑기";
			
			shopHarpoonExplanationText[0].text = "하급 작살이 나오는 상자를 뽑습니다.";
			shopHarpoonExplanationText[1].text = "중급 작살이 나오는 상자를 뽑습니다.";
			shopHarpoonExplanationText[2].text = "고급 작살이 나오는 상자를 뽑습니다.";

			alreadyPossessHarpoonText.text = "이미 보유한 작살";
			harpoonAcceptText.text = "받기";
		}

		else {
			shopHarpoonTitleText[0].text = "Wooden harpoon box";
			shopHarpoonTitleText[1].text = "Silver harpoon box";
			shopHarpoonTitleText[2].text = "Golden harpoon box";

			shopHarpoonExplanationText[0].text = "Pick a box that gives you a low-grade harpoon.";
			shopHarpoonExplanationText[1].text = "Pick a box that gives you a middle-grade harpoon.";
			shopHarpoonExplanationText[2].text = "Pick a box that gives you a high-grade harpoon.";

			alreadyPossessHarpoonText.text = "A harpoon you already have";
			harpoonAcceptText.text = "get";
		}
	}
	
	/// <summary>
	/// Uses the same Korean-or-English choice as the other helpers. Both branches write indices 0
	/// to 6 of both arrays, so each array needs seven entries.
	/// </summary>
	void SetGemAndGoldText() {
		if(Application.systemLanguage == SystemLanguage.Korean) {
			shopGemMoneyTitleText[0].text = "보석";
			shopGemMoneyTitleText[1].text = "보석주머니";
			shopGemMoneyTitleText[2].text = "보석가마니";
			shopGemMoneyTitleText[3].text = "보석상자";
			shopGemMoneyTitleText[4].text = "골드";
			shopGemMoneyTitleText[5].text = "골드주머니";
			shopGemMoneyTitleText[6].text = "골드가마니";

			shopGemMoneyExplanationText[0].text = "보석 20개를 구매합니다.";
			shopGemMoneyExplanationText[1].text = "보석 110개를 구매합니다.";
			shopGemMoneyExplanationText[2].text = "보석 240개를 구매합니다.";
			shopGemMoneyExplanationText[3].text = "보석 1,400개를 구매합니다.";
			shopGemMoneyExplanationText[4].text = "골드 150,000원을 구매합니다.";
			shopGemMoneyExplanationText[5].text = "골드 900,000원을 구매합니다.";
			shopGemMoneyExplanationText[6].text = "골드 5,000,000원을 구매합니다.";
		}
		
		else {
			shopGemMoneyTitleText[0].text = "gem";
			shopGemMoneyTitleText[1].text = "gem pouch";
			shopGemMoneyTitleText[2].text = "gem bag";
			shopGemMoneyTitleText[3].text = "gem box";
			shopGemMoneyTitleText[4].text = "gold";
			shopGemMoneyTitleText[5].text = "gold pouch";
			shopGemMoneyTitleText[6].text = "gold bag";

			shopGemMoneyExplanationText[0].text = "Purchase 20 gems.";
			shopGemMoneyExplanationText[1].text = "Purchase 110 gems.";
			shopGemMoneyExplanationText[2].text = "Purchase 240 gems.";
			shopGemMoneyExplanationText[3].text = "Purchase 1,400 gems.";
			shopGemMoneyExplanationText[4].text = "Purchase 150,000 gold.";
			shopGemMoneyExplanationText[5].text = "Purchase 900,000 gold.";
			shopGemMoneyExplanationText[6].text = "Purchase 5,000,000 gold.";
		}
	}

	/// <summary>
	/// Unity calls this once, before the object's first Update. Because the helpers write disjoint
	/// fields, their order does not change the result. If any of them throws on an unassigned field
	/// or a short array, everything after it in this method is skipped, including the ship and
	/// harpoon text below.
	/// </summary>
	void Start () {
		IapPriceText();

		SetUpgradeText();
		SetHarpoonBoxText();
		SetGemAndGoldText();
		SetShopETCButtonText();
		
		if(Application.systemLanguage == SystemLanguage.Korean) {
			// Titles start at index 1, so ship 0's title is never localized in either branch.
			shipTitleText[1].text = "돛단배";
			shipTitleText[2].text = "종이배";
			shipTitleText[3].text = "나룻배";
			shipTitleText[4].text  = "오리배";
			shipTitleText[5].text = "카누";
			shipTitleText[6].text = "범선";
			shipTitleText[7].text = "선박";
			shipTitleText[8].text = "백조배";
			shipTitleText[9].text = "여객선";
			shipTitleText[10].text = "유조선";
			shipTitleText[11].text = "원양어선";
			shipTitleText[12].text = "두루미배";
			shipTitleText[13].text = "클리포드";
			shipTitleText[14].text = "해적선";
			shipTitleText[15].text = "크루즈호";
			
			// Ship 0 gets only an inventory description. Ships 1 to 15 each get a shop description
			// and an inventory description, written in pairs.
			shipInventoryExplanationText[0].text = "통나무로 만든 기본 배. 멀리는 못 갈것 같다.";
			shipExplanationText[1].text = "기존 배 돛을 단 배. 산책용으로 제격";
			shipInventoryExplanationText[1].text = "기존 배 돛을 단 배. 산책용으로 제격";
			// The bonus line uses Unity rich-text size tags: the shop copy uses size 18 and the
			// inventory copy size 16. The tags render as a resized line only when the Text
			// component has rich text enabled; otherwise they show literally.
			shipExplanationText[2].text = "종이로 만든 배. 가라앉을 것 같다. 무사히 돌아올 수 있을까\n<size=18>장착 시 물고기 판매가격 30% 증가</size>";
			shipInventoryExplanationText[2].text = "종이로 만든 배. 가라앉을 것 같다. 무사히 돌아올 수 있을까\n<size=16>물고기 판매가격 30% 증가</size>";
			shipExplanationText[3].text = "냇물을 건널수 있을 정도의 배. 이거로 멀리 갈 수 있을까?";
			shipInventoryExplanationText[3].text = "냇물을 건널수 있을 정도의 배. 이거로 멀리 갈 수 있을까?";
			shipExplanationText[4].text = "열심히 발구르기를 해보자. 구명조끼는 필수.\n<size=18>장착 시 작살상자 등장확률 20% 증가</size>";
			shipInventoryExplanationText[4].text = "열심히 발구르기를 해보자. 구명조끼는 필수.\n<size=16>작살상자 등장확률 20% 증가</size>";
			shipExplanationText[5].text = "이걸 타면 팔에 쥐가 난다. 혼자선 멀리가기 힘들듯.";
			shipInventoryExplanationText[5].text = "이걸 타면 팔에 쥐가 난다. 혼자선 멀리가기 힘들듯.";
			shipExplanationText[6].text = "돛을 많이 달아 풍력으로 이동하는 배. 바람이 안불면 어떡하지?";
			shipInventoryExplanationText[6].text = "돛을 많이 달아 풍력으로 이동하는 배. 바람이 안불면 어떡하지?";
			shipExplanationText[7].text = "평범한 선박. 이걸 사면 멀리갈 수 있을 것 같다.";
			shipInventoryExplanationText[7].text = "평범한 선박. 이걸 사면 멀리갈 수 있을 것 같다.";
			shipExplanationText[8].text = "값싼 오리배는 저리가라. 금수저들을 위한 백조배가 여기있다.\n<size=18>장착 시 물고기 판매가격 50% 증가</size>";
			shipInventoryExplanationText[8].text = "값싼 오리배는 저리가라. 금수저들을 위한 백조배가 여기있다.\n<size=16>물고기 판매가격 50% 증가</size>";
			shipExplanationText[9].text = "수학여행갈때 타볼 수 있는 배. 멀미를 조심해야한다.";
			shipInventoryExplanationText[9].text = "수학여행갈때 타볼 수 있는 배. 멀미를 조심해야한다.";
			shipExplanationText[10].text = "석유를 운반하는 배. 어선으로는 별로지만 멀리갈 수 있다.";
			shipInventoryExplanationText[10].text = "석유를 운반하는 배. 어선으로는 별로지만 멀리갈 수 있다.";
			shipExplanationText[11].text = "고래를 잡으려면 이정도 배는 타야지.";
			shipInventoryExplanationText[11].text = "고래를 잡으려면 이정도 배는 타야지.";
			shipExplanationText[12].text = "금수저를 넘어 실세들을 위한 배.\n<size=18>장착 시 작살상자 등장확률 40% 증가</size>";
			shipInventoryExplanationText[12].text = "금수저를 넘어 실세들을 위한 배.\n<size=16>작살상자 등장확률 40% 증가</size>";
			shipExplanationText[13].text = "세상에서 가장 빠른 모터보트. 바다의 끝을 확인하는데 제격.\n<size=18>이동속도 20% 증가</size>";
			shipInventoryExplanationText[13].text = "세상에서 가장 빠른 모터보트. 바다의 끝을 확인하는데 제격.\n<size=16>이동속도 20% 증가</size>";
			shipExplanationText[14].text = "전설의 물고기 실러캔스를 찾아 떠나는 배.\n<size=18>장착 시 터치공격력+10</size>";
			shipInventoryExplanationText[14].text = "전설의 물고기 실러캔스를 찾아 떠나는 배.\n<size=16>장착 시 터치공격력+10</size>";
			shipExplanationText[15].text = "이걸 가진 당신은 이미 승리자. 고기잡이는 취미일 뿐.\n<size=18>장착 시 획득치유량+1</size>";
			shipInventoryExplanationText[15].text = "이걸 가진 당신은 이미 승리자. 고기잡이는 취미일 뿐.\n<size=16>장착 시 획득치유량+1</size>";
			
			// Each feature is a line starting with a dash, and a harpoon with several features
			// joins them with newlines, up to four lines for index 21. Harpoons with no feature
			// get a fixed phrase instead of an empty string.
			harpoonInventoryExplanationText[0].text = "특징없음";
			harpoonInventoryExplanationText[1].text = "-물고기를 관통한다";
			harpoonInventoryExplanationText[2].text = "-당길 때 물고기를 잡는다";
			harpoonInventoryExplanationText[3].text = "특징없음";
			harpoonInventoryExplanationText[4].text = "특징없음";
			harpoonInventoryExplanationText[5].text = "-물고기를 관통한다";
			harpoonInventoryExplanationText[6].text = "-조준선을 보여준다";
			harpoonInventoryExplanationText[7].text = "-물고기를 관통한다\n-당길 때 물고기를 잡는다";
			harpoonInventoryExplanationText[8].text = "-바위를 파괴할 수 있다";
			harpoonInventoryExplanationText[9].text = "특징없음";
			harpoonInventoryExplanationText[10].text = "-물고기를 관통한다";
			harpoonInventoryExplanationText[11].text = "-물고기를 관통한다";
			harpoonInventoryExplanationText[12].text = "-미역에 방해받지 않는다";
			harpoonInventoryExplanationText[13].text = "-물고기를 관통한다\n-당길 때 물고기를 잡는다";
			harpoonInventoryExplanationText[14].text = "-바위를 파괴할 수 있다";
			harpoonInventoryExplanationText[15].text = "-조준선을 보여준다";
			harpoonInventoryExplanationText[16].text = "-바위를 파괴할 수 있다";
			harpoonInventoryExplanationText[17].text = "-물고기를 관통한다";
			harpoonInventoryExplanationText[18].text = "-바위를 파괴할 수 있다\n-미역에 방해받지 않는다";
			harpoonInventoryExplanationText[19].text = "-물고기를 관통한다\n-바위를 파괴할 수 있다";
			harpoonInventoryExplanationText[20].text = "-물고기를 관통한다\n-당길 때 물고기를 잡는다";
			harpoonInventoryExplanationText[21].text = "-물고기를 관통한다\n-당길 때 물고기를 잡는다\n-미역에 방해받지 않는다\n-조준선을 보여준다";
			
			/* shipPrefab 안에 있는 텍스트 적용 */
			for(int i = 0; i < shopShipHpText.Length; i++) {
				// One index drives all six ship stat arrays and is bounded by
				// shopShipHpText.Length. With a shop array of 16 and an inventory array of 15, for
				// example, the last pass throws IndexOutOfRangeException. Null entries, left for
				// entries that lack that label, are skipped rather than written.
				if(shopShipHpText[i] != null) {
					shopShipHpText[i].text = "생명력";
				}
				
				if(shopShipSpeedText[i] != null) {
					shopShipSpeedText[i].text = "속도";
				}
				if(shopShipConsumeText[i] != null) {	
					shopShipConsumeText[i].text = "생명소모속도";
				}
				
				if(inventoryShipHpText[i] != null) {
					inventoryShipHpText[i].text = "생명력";
				}
				if(inventoryShipSpeedText[i] != null) {
					inventoryShipSpeedText[i].text = "속도";
				}
				if(inventoryShipConsumeText[i] != null) {	
					inventoryShipConsumeText[i].text = "생명소모속도";
				}
			}
			
			/* harpoonPrefab 안에 있는 텍스트 적용 */
			for(int i = 0; i < inventoryHarpoonColliderText.Length; i++) {
				// The loop is bounded by the collider array's length, and the rotate and speed
				// arrays are read at the same index, so neither may be shorter.
				if(inventoryHarpoonColliderText[i] != null) {
					inventoryHarpoonColliderText[i].text = "명중범위";
				}
				
				if(inventoryHarpoonRotateText[i] != null) {
					inventoryHarpoonRotateText[i].text = "회전속도";
				}
				if(inventoryHarpoonSpeedText[i] != null) {
					inventoryHarpoonSpeedText[i].text = "발사속도";
				}
			}
		}
		
		else {
			// This branch serves every non-Korean system language with English text. It writes
			// exactly the same indices as the Korean branch, so both leave the same slots
			// untouched.
			shipTitleText[1].text = "Sailboat";
			shipTitleText[2].text = "Paperboat";
			shipTitleText[3].text = "Ferry boat";
			shipTitleText[4].text  = "Duck boat";
			shipTitleText[5].text = "Canoe";
			shipTitleText[6].text = "Sailing ship";
			shipTitleText[7].text = "Ship";
			shipTitleText[8].text = "Swan boat";
			shipTitleText[9].text = "Passenger ship";
			shipTitleText[10].text = "Oil tanker";
			shipTitleText[11].text = "fishing vessel";
			shipTitleText[12].text = "Crane ship";
			shipTitleText[13].text = "Clifford";
			shipTitleText[14].text = "Pirate ship";
			shipTitleText[15].text = "Cruise";
			
			shipInventoryExplanationText[0].text = "The basic boat made of wood. Can't go far.";
			shipExplanationText[1].text = "A boat with a sail added. Appropriate for a light sailing.";
			shipInventoryExplanationText[1].text = "A boat with a sail added. Appropriate for a light sailing.";
			shipExplanationText[2].text = "Ship made of paper. Likely to sink. Can it return safely?\n<size=18>Fish price increased by 30% if equipped</size>";
			shipInventoryExplanationText[2].text = "Ship made of paper. Likely to sink. Can it return safely?\n<size=16>Fish price increased by 30% if equipped</size>";
			shipExplanationText[3].text = "A ship just enough to cross a stream. Can it go far?";
			shipInventoryExplanationText[3].text = "A ship just enough to cross a stream. Can it go far?";
			shipExplanationText[4].text = "Let's stamp our feet fast. Life jacket is essential.\n<size=18>harpoon box drop rate increased by 20% if equipped</size>";
			shipInventoryExplanationText[4].text = "Let's stamp our feet fast. Life jacket is essential.\n<size=16>harpoon box drop rate increased by 20% if equipped</size>";
			shipExplanationText[5].text = "You will have a cramp on your arm if you get on it. Can't go far by oneself.";
			shipInventoryExplanationText[5].text = "You will have a cramp on your arm if you get on it. Can't go far by oneself.";
			shipExplanationText[6].text = "Moves by windpower by installing many sails. What if there is no wind?";
			shipInventoryExplanationText[6].text = "Moves by windpower by installing many sails. What if there is no wind?";
			shipExplanationText[7].text = "A normal ship.\nI think I can go further if I buy this.";
			shipInventoryExplanationText[7].text = "A normal ship.\nI think I can go further if I buy this.";
			shipExplanationText[8].text = "Say good bye to cheap duck boat. Here is the swan boat for the riches.\n<size=18>Fish price increased by 50% if equipped</size>";
			shipInventoryExplanationText[8].text = "Say good bye to cheap duck boat. Here is the swan boat for the riches.\n<size=16>Fish price increased by 50% if equipped</size>";
			shipExplanationText[9].text = "The boat that you can ride for school excursions. Must watch out for sea-sickness.";
			shipInventoryExplanationText[9].text = "The boat that you can ride for school excursions. Must watch out for sea-sickness.";
			shipExplanationText[10].text = "Ship to transport oil. It is not a good fishing boat but can go far.";
			shipInventoryExplanationText[10].text = "Ship to transport oil. It is not a good fishing boat but can go far.";
			shipExplanationText[11].text = "You should ride a ship like this if you wish to catch a whale.";
			shipInventoryExplanationText[11].text = "You should ride a ship like this if you wish to catch a whale.";
			shipExplanationText[12].text = "Boat for the big shots even beyond the riches.\n<size=18>harpoon box drop rate increased by 40% if equipped</size>";
			shipInventoryExplanationText[12].text = "Boat for the big shots even beyond the riches.\n<size=16>harpoon box drop rate increased by 40% if equipped</size>";
			shipExplanationText[13].text = "The fastest motor boat in the world. If you can handle it well, you can check the end of the sea.\n<size=18>Speed increased by 20%</size>";
			shipInventoryExplanationText[13].text = "The fastest motor boat in the world. If you can handle it well, you can check the end of the sea.\n<size=16>Speed increased by 20%</size>";
			shipExplanationText[14].text = "A ship leaving for the legendary fish coelacanth.\n<size=18>Touch damage+10 if equipped</size>";
			shipInventoryExplanationText[14].text = "A ship leaving for the legendary fish coelacanth.\n<size=16>Touch damage+10 if equipped</size>";
			shipExplanationText[15].text = "With this you already winner. Fishing is just a hobby.\n<size=18>Amount of Healing+1 if equipped</size>";
			shipInventoryExplanationText[15].text = "With this you already winner. Fishing is just a hobby.\n<size=16>Amount of Healing+1 if equipped</size>";
			
			harpoonInventoryExplanationText[0].text = "No feature";
			harpoonInventoryExplanationText[1].text = "-It penetrates the fish";
			harpoonInventoryExplanationText[2].text = "-Can catch fish when you pull";
			harpoonInventoryExplanationText[3].text = "No feature";
			harpoonInventoryExplanationText[4].text = "No feature";
			harpoonInventoryExplanationText[5].text = "-It penetrates the fish";
			harpoonInventoryExplanationText[6].text = "-Shows line of sight";
			harpoonInventoryExplanationText[7].text = "-It penetrates the fish\n-Can catch fish when you pull";
			harpoonInventoryExplanationText[8].text = "-It can destroy rocks";
			harpoonInventoryExplanationText[9].text = "No feature";
			harpoonInventoryExplanationText[10].text = "-It penetrates the fish";
			harpoonInventoryExplanationText[11].text = "-It penetrates the fish";
			harpoonInventoryExplanationText[12].text = "-Not disturbed by seaweed";
			harpoonInventoryExplanationText[13].text = "-It penetrates the fish\n-Can catch fish when you pull";
			harpoonInventoryExplanationText[14].text = "-It can destroy rocks";
			harpoonInventoryExplanationText[15].text = "-Shows line of sight";
			harpoonInventoryExplanationText[16].text = "-It can destroy rocks";
			harpoonInventoryExplanationText[17].text = "-It penetrates the fish";
			harpoonInventoryExplanationText[18].text = "-It can destroy rocks\n-Not disturbed by seaweed";
			harpoonInventoryExplanationText[19].text = "-It penetrates the fish\n-It can destroy rocks";
			harpoonInventoryExplanationText[20].text = "-It penetrates the fish\n-Can catch fish when you pull";
			harpoonInventoryExplanationText[21].text = "-It penetrates the fish\n-Can catch fish when you pull\n-Not disturbed by seaweed\n-Shows line of sight";
			
			// Same bound and null-skip rules as the Korean ship stat loop, with English labels.
			for(int i = 0; i < shopShipHpText.Length; i++) {
				if(shopShipHpText[i] != null) {
					shopShipHpText[i].text = "Vitality";
				}
				
				if(shopShipSpeedText[i] != null) {
					shopShipSpeedText[i].text = "Speed";
				}
				if(shopShipConsumeText[i] != null) {	
					shopShipConsumeText[i].text = "Life Comsumption";
				}
				
				if(inventoryShipHpText[i] != null) {
					inventoryShipHpText[i].text = "Vitality";
				}
				if(inventoryShipSpeedText[i] != null) {
					inventoryShipSpeedText[i].text = "Speed";
				}
				if(inventoryShipConsumeText[i] != null) {	
					inventoryShipConsumeText[i].text = "Life Comsumption";
				}
			}
			
			// Same bound and null-skip rules as the Korean harpoon stat loop, with English labels.
			for(int i = 0; i < inventoryHarpoonColliderText.Length; i++) {
				if(inventoryHarpoonColliderText[i] != null) {
					inventoryHarpoonColliderText[i].text = "Harpoon Accuracy";
				}
				
				if(inventoryHarpoonRotateText[i] != null) {
					inventoryHarpoonRotateText[i].text = "Rotation Speed";
				}
				if(inventoryHarpoonSpeedText[i] != null) {
					inventoryHarpoonSpeedText[i].text = "Launch Speed";
				}
			}
		}
	}
}
