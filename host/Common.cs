/*
 * Builds the UI and manager objects that both scenes share, in code, using Inspector helpers to
 * make named objects, buttons and labels. Build sets up the camera and input, then runs Shop,
 * FishBook, Options and Ads in order, and finally adds the IAPManager. Each section adds a script
 * component, wires buttons to that script's methods, and fills the script's array fields with
 * per-ship, per-harpoon or per-fish labels and images. Array sizes and stats come from GameData
 * tables. Panels are hidden only after their contents are built, and the billing buttons look up a
 * scroll rect that Shop creates, so the order of these calls matters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Host
{
	// The objects both scenes hold: camera, event system, touch input, the shop and inventory with the ship and harpoon
	// stat bars, the fish book, options, the ad dialogs and free-gem timer, billing and cloud saves. Panels the scripts open
	// with SetActive(true) start hidden; their buttons sit inside them, so `click` reports them "not active" until opened.
	public static class Common
	{
		/// <summary>
		/// These aliases size the per-ship, per-harpoon and per-item arrays below, so every
		/// GameData table indexed with them must have at least that many entries.
		/// </summary>
		const int Ships = GameData.ShipCount, Harpoons = GameData.HarpoonCount, Items = GameData.ItemCount;

		/// <summary>
		/// The scene number is read only by Options: 0 gets OptionButtonOpen, and any other value
		/// gets FishFarmOptionButtonOpen. Everything else is the same in both scenes.
		/// </summary>
		public static void Build(int scene)
		{
			GameObject cam = Inspector.Obj("Main Camera", null, "MainCamera");
			cam.transform.position = new Vector3(0f, 0f, -10f);
			cam.AddComponent<Camera>();
			// The Blur effect is attached to the camera but starts switched off.
			cam.AddComponent<Blur>().enabled = false;
			Inspector.Obj("EventSystem").AddComponent<EventSystem>();
			Inspector.Obj("TouchInput").AddComponent<TouchInput>().touchInputMask = 1;   // the Default layer: fish, not coins
			Transform canvas = Inspector.Obj("Canvas").transform;

			Shop(canvas);
			FishBook(canvas);
			Options(canvas, scene);
			Ads(canvas);
			var iap = Inspector.Obj("IAPManager").AddComponent<IAPManager>();
			// The true flag also finds inactive objects, as Game.Target's "not active" check
			// shows. It is needed here because Shop has already hidden shopAndInventory, which
			// holds this scroll rect, so a search for active objects would return null.
			Transform gems = Engine.Find("shop_gemScrollRect", true).transform;
			// The four pack buttons and RestorePurchases go directly on the scroll rect, not
			// inside the shopGem entries that Shop made for their labels.
			Inspector.Button("Buy20Diamond", gems, iap.Buy20Diamond);
			Inspector.Button("Buy110Diamond", gems, iap.Buy110Diamond);
			Inspector.Button("Buy240Diamond", gems, iap.Buy240Diamond);
			Inspector.Button("Buy1400Diamond", gems, iap.Buy1400Diamond);
			Inspector.Button("RestorePurchases", gems, iap.RestorePurchases);
		}

		// ---- shop and inventory (NewShopManager, ShopTranslate) with the stat bars (ShipAndHarpoonInfo) ----

		static void Shop(Transform canvas)
		{
			// Each harpoon from Scene0.Harpoons contributes its HarpoonController, so
			// harpoonPrefab[i] lines up with harpoon index i used elsewhere in the shop.
			var info = Inspector.Obj("InfoManager").AddComponent<ShipAndHarpoonInfo>();
			info.harpoonPrefab = Array.ConvertAll(Scene0.Harpoons(), h => h.GetComponent<HarpoonController>());
			// Fuel, speed and consumption are copied per ship index from three parallel GameData
			// tables.
			info.shipInfo = new ShipAndHarpoonInfo.ShipInfo[Ships];
			for (int i = 0; i < Ships; i++)
				info.shipInfo[i] = new ShipAndHarpoonInfo.ShipInfo
					{ maxFuel = GameData.ShipFuel[i], shipSpeed = GameData.ShipSpeed[i], consumeFuelSpeed = GameData.ShipConsume[i] };
			// These three graph arrays are only allocated here and are filled further down:
			// inventory graphs for every ship, shop graphs for ships 1 onward (slot 0 gets a blank
			// graph), and harpoon graphs in the inventory loop.
			info.shipInfoGraph = new ShipAndHarpoonInfo.ShipInfoGraph[Ships];
			info.shipInfoGraph_inventory = new ShipAndHarpoonInfo.ShipInfoGraph[Ships];
			info.harpoonInfoGraph = new ShipAndHarpoonInfo.HarpoonInfoGraph[Harpoons];

			GameObject obj = Inspector.Obj("ShopManager");
			// The shop script and its text companion share one object. s receives prices, sprites
			// and object references, and t receives the Text labels made for each entry.
			var s = obj.AddComponent<NewShopManager>();
			var t = obj.AddComponent<ShopTranslate>();
			s.shipPrice = GameData.ShipPrice;
			s.bottlePrice = GameData.BottlePrice;
			s.bottleCapacity = GameData.BottleCapacity;
			s.fishfarmPrice = GameData.FishfarmPrice;
			s.fishfarmCapacity = GameData.FishfarmCapacity;
			s.attackDamagePrice = GameData.AttackDamagePrice;
			s.attackDamage = GameData.AttackDamage;
			// Sprites creates name-only Sprite objects in array order, so shipSprite[i] belongs to
			// ship i, and harpoonDisableSprite[i] carries harpoon i's name plus " (locked)".
			s.shipSprite = Sprites(GameData.ShipName);
			s.harpoonSprite = Sprites(GameData.HarpoonName);
			s.harpoonDisableSprite = Sprites(Array.ConvertAll(GameData.HarpoonName, n => n + " (locked)"));
			s.boxSprite = Sprites(new[] { "wooden box", "silver box", "golden box" });
			// These lists collect labels across several sections and become arrays at the end.
			// purchaseTexts holds ships 1 to Ships-1, then the 3 upgrades, then the 3 boxes, so
			// the first upgrade's label sits at index Ships-1. equippedTexts holds all ships, then
			// all harpoons.
			var purchaseTexts = new List<Text>();
			var equippedTexts = new List<Text>();

			Inspector.Button("OpenShop", canvas, s.OpenShop);
			Inspector.Button("OpenInventory", canvas, s.OpenInventory);
			s.shopAndInventory = Inspector.Obj("ShopAndInventory", canvas);
			Transform si = s.shopAndInventory.transform;
			Inspector.Button("CloseInventoryAndShop", si, s.CloseInventoryAndShop);
			Inspector.Button("ShopButton", si, s.ShopButton);
			Inspector.Button("InventoryButton", si, s.InventoryButton);
			s.shop = Inspector.Obj("Shop", si);
			s.inventory = Inspector.Obj("Inventory", si);

			// left tabs: shop ships, upgrades, harpoon boxes, gems; inventory ships, harpoons
			string[] tabs = { "Shop_ShipButton", "Shop_UpgradeButton", "Shop_HarpoonBoxButton", "Shop_DiamondButton",
				"Inventory_ShipButton", "Inventory_HarpoonButton" };
			// This array is index-aligned with tabs. The first four entries are shop tabs and the
			// last two are inventory tabs, which is why the loop parents index below 4 under shop.
			UnityAction[] tabActions = { s.Shop_ShipButton, s.Shop_UpgradeButton, s.Shop_HarpoonBoxButton, s.Shop_DiamondButton,
				s.Inventory_ShipButton, s.Inventory_HarpoonButton };
			// leftTapButtonSet holds each tab's Image, in the same order as tabs, for
			// LeftTapButtonControl to work on.
			s.leftTapButtonSet = new Image[tabs.Length];
			var tabTexts = new Text[tabs.Length];
			for (int i = 0; i < tabs.Length; i++)
			{
				// The for loop shares one i across all iterations, so each lambda captures its own
				// copy k. Without it, every button would run with the final value of i.
				int k = i;
				Transform parent = (i < 4 ? s.shop : s.inventory).transform;
				// One click on a tab runs both its tab action and LeftTapButtonControl with the
				// tab's index. The extra "LeftTapButtonControl" button added next runs only the
				// latter.
				GameObject tab = Inspector.Button(tabs[i], parent, tabActions[i], () => s.LeftTapButtonControl(k));
				s.leftTapButtonSet[i] = tab.GetComponent<Image>();
				tabTexts[i] = Inspector.Label(tabs[i] + "Text", tab.transform);
				Inspector.Button("LeftTapButtonControl" + i, parent, () => s.LeftTapButtonControl(k));
			}
			// tabTexts follows the tabs array order: indices 0–3 are the shop titles and 4–5 the
			// inventory titles.
			t.shop_leftTitleShipText = tabTexts[0];
			t.shop_leftTitleUpgradeText = tabTexts[1];
			t.shop_leftTitleHarpoonText = tabTexts[2];
			t.shop_leftTitleGemText = tabTexts[3];
			t.inventory_leftTitleShipText = tabTexts[4];
			t.inventory_leftTitleHarpoonText = tabTexts[5];

			// inventory: owned ships (a click equips), their information panels with the stat bars
			s.inventory_profile_ship = Inspector.Obj("inventory_profile_ship", s.inventory.transform).AddComponent<Image>();
			s.inventory_profile_harpoon = Inspector.Obj("inventory_profile_harpoon", s.inventory.transform).AddComponent<Image>();
			s.inventory_shipScrollRect = Inspector.Obj("inventory_shipScrollRect", s.inventory.transform);
			// Ship entries are parented on this shipList RectTransform, whereas harpoon entries go
			// straight onto their scroll rect.
			s.shipList = Inspector.Obj("shipList", s.inventory_shipScrollRect.transform).AddComponent<RectTransform>();
			s.inventory_ship = new GameObject[Ships];
			s.inventory_ship_Image = new Image[Ships];
			s.inventory_ship_equippedPanel = new GameObject[Ships];
			s.inventory_ship_informationPanel = new GameObject[Ships];
			s.shipNewImage = new GameObject[Ships];
			t.shipInventoryExplanationText = new Text[Ships];
			t.inventoryShipHpText = new Text[Ships];
			t.inventoryShipSpeedText = new Text[Ships];
			t.inventoryShipConsumeText = new Text[Ships];
			for (int i = 0; i < Ships; i++)
			{
				int k = i;
				// Each owned-ship entry is a button that calls SwapShip with its index. The
				// equipped marker, info toggle, "new" badge and info panel are all children of it.
				GameObject ship = s.inventory_ship[i] = Inspector.Button("SwapShip" + i, s.shipList, () => s.SwapShip(k));
				s.inventory_ship_Image[i] = Inspector.Obj("inventory_ship_Image" + i, ship.transform).AddComponent<Image>();
				s.inventory_ship_Image[i].sprite = s.shipSprite[i];
				s.inventory_ship_equippedPanel[i] = Inspector.Obj("shipEquipped" + i, ship.transform);
				equippedTexts.Add(Inspector.Label("shipEquippedText" + i, s.inventory_ship_equippedPanel[i].transform));
				// The toggle is a child of the ship entry rather than of the info panel, so it can
				// still be clicked while the panel is hidden.
				Inspector.Button("ShipInformationOpenAndClose" + i, ship.transform, () => s.ShipInformationOpenAndClose(k));
				s.shipNewImage[i] = Inspector.Obj("shipNewImage" + i, ship.transform);
				// The assignment inside the parentheses stores the panel's GameObject in the array
				// and also gives its transform to the labels that follow.
				Transform panel = (s.inventory_ship_informationPanel[i] = Inspector.Obj("shipInformation" + i, ship.transform)).transform;
				t.shipInventoryExplanationText[i] = Inspector.Label("shipInventoryExplanationText" + i, panel);
				t.inventoryShipHpText[i] = Inspector.Label("inventoryShipHpText" + i, panel);
				t.inventoryShipSpeedText[i] = Inspector.Label("inventoryShipSpeedText" + i, panel);
				t.inventoryShipConsumeText[i] = Inspector.Label("inventoryShipConsumeText" + i, panel);
				// The prefix keeps names unique per ship. For ship 2, ShipGraph makes
				// inventoryShip2Fuel, inventoryShip2FuelBar, inventoryShip2Speed and so on.
				info.shipInfoGraph_inventory[i] = ShipGraph(panel, "inventoryShip" + i);
				// Hidden after its children are built; ShipInformationOpenAndClose(k) is the
				// handler that shows it again.
				s.inventory_ship_informationPanel[i].SetActive(false);
			}

			// inventory: every harpoon (a click equips an owned one), information panels with the stat bars
			s.inventory_harpoonScrollRect = Inspector.Obj("inventory_harpoonScrollRect", s.inventory.transform);
			s.inventory_harpoon_Button = new Button[Harpoons];
			s.inventory_harpoon_Image = new Image[Harpoons];
			s.inventory_harpoon_equippedPanel = new GameObject[Harpoons];
			s.inventory_harpoon_informationPanel = new GameObject[Harpoons];
			s.inventory_harpoon_informationButton = new GameObject[Harpoons];
			s.harpoonNewImage = new GameObject[Harpoons];
			t.harpoonInventoryExplanationText = new Text[Harpoons];
			t.inventoryHarpoonColliderText = new Text[Harpoons];
			t.inventoryHarpoonRotateText = new Text[Harpoons];
			t.inventoryHarpoonSpeedText = new Text[Harpoons];
			for (int i = 0; i < Harpoons; i++)
			{
				int k = i;
				// A button is made for every harpoon, not just owned ones. Its Button component is
				// kept in inventory_harpoon_Button as well as the child images and panels.
				GameObject h = Inspector.Button("SwapHarpoon" + i, s.inventory_harpoonScrollRect.transform, () => s.SwapHarpoon(k));
				s.inventory_harpoon_Button[i] = h.GetComponent<Button>();
				s.inventory_harpoon_Image[i] = Inspector.Obj("inventory_harpoon_Image" + i, h.transform).AddComponent<Image>();
				s.inventory_harpoon_equippedPanel[i] = Inspector.Obj("harpoonEquipped" + i, h.transform);
				equippedTexts.Add(Inspector.Label("harpoonEquippedText" + i, s.inventory_harpoon_equippedPanel[i].transform));
				s.inventory_harpoon_informationButton[i] =
					Inspector.Button("HarpoonInformationOpenAndClose" + i, h.transform, () => s.HarpoonInformationOpenAndClose(k));
				s.harpoonNewImage[i] = Inspector.Obj("harpoonNewImage" + i, h.transform);
				Transform panel = (s.inventory_harpoon_informationPanel[i] = Inspector.Obj("harpoonInformation" + i, h.transform)).transform;
				t.harpoonInventoryExplanationText[i] = Inspector.Label("harpoonInventoryExplanationText" + i, panel);
				t.inventoryHarpoonColliderText[i] = Inspector.Label("inventoryHarpoonColliderText" + i, panel);
				t.inventoryHarpoonRotateText[i] = Inspector.Label("inventoryHarpoonRotateText" + i, panel);
				t.inventoryHarpoonSpeedText[i] = Inspector.Label("inventoryHarpoonSpeedText" + i, panel);
				// The collider, rotate and speed fields get objects named accuracy, rotation and
				// speed. The number label and the fill image of each bar share the panel with the
				// text labels above.
				info.harpoonInfoGraph[i] = new ShipAndHarpoonInfo.HarpoonInfoGraph
				{
					colliderNumberText = Inspector.Label("harpoonAccuracy" + i, panel), colliderGraphFill = Fill("harpoonAccuracyBar" + i, panel),
					rotateNumberText = Inspector.Label("harpoonRotation" + i, panel), rotateGraphFill = Fill("harpoonRotationBar" + i, panel),
					speedNumberText = Inspector.Label("harpoonSpeed" + i, panel), speedGraphFill = Fill("harpoonSpeedBar" + i, panel)
				};
				// As with ships, the panel starts hidden and its toggle button stays outside it.
				s.inventory_harpoon_informationPanel[i].SetActive(false);
			}

			// shop: ships for sale with their stat bars (ship 0, owned from the start, is not sold: its slots stay empty)
			s.shop_shipScrollRect = Inspector.Obj("shop_shipScrollRect", s.shop.transform);
			s.shop_ship_purchaseButton = new GameObject[Ships];
			s.shop_ship_price_text = new Text[Ships];
			t.shipTitleText = new Text[Ships];
			t.shipExplanationText = new Text[Ships];
			t.shopShipHpText = new Text[Ships];
			t.shopShipSpeedText = new Text[Ships];
			t.shopShipConsumeText = new Text[Ships];
			// Ship 0 gets an empty graph with no labels and no shop entry. All other shop-ship
			// slots at index 0 stay null, which is why the loop starts at 1.
			info.shipInfoGraph[0] = new ShipAndHarpoonInfo.ShipInfoGraph();
			for (int i = 1; i < Ships; i++)
			{
				int k = i;
				Transform entry = Inspector.Obj("shopShip" + i, s.shop_shipScrollRect.transform).transform;
				t.shipTitleText[i] = Inspector.Label("shipTitleText" + i, entry);
				t.shipExplanationText[i] = Inspector.Label("shipExplanationText" + i, entry);
				t.shopShipHpText[i] = Inspector.Label("shopShipHpText" + i, entry);
				t.shopShipSpeedText[i] = Inspector.Label("shopShipSpeedText" + i, entry);
				t.shopShipConsumeText[i] = Inspector.Label("shopShipConsumeText" + i, entry);
				info.shipInfoGraph[i] = ShipGraph(entry, "shopShip" + i);
				// The price label and the purchase label are children of the purchase button
				// itself. The purchase label joins purchaseTexts at position i-1.
				GameObject buy = s.shop_ship_purchaseButton[i] = Inspector.Button("PurchaseShip" + i, entry, () => s.PurchaseShip(k));
				s.shop_ship_price_text[i] = Inspector.Label("shipPriceText" + i, buy.transform);
				purchaseTexts.Add(Inspector.Label("shipPurchaseText" + i, buy.transform));
			}

			// shop: upgrades (bottle, farm, tap damage)
			s.shop_upgradeScrollRect = Inspector.Obj("shop_upgradeScrollRect", s.shop.transform);
			// These names and actions are index-aligned. The upgrade arrays on s and t are sized
			// to exactly these three entries.
			string[] upgrades = { "PurchaseBottle", "PurchaseFishFarm", "PurchaseAttackDamage" };
			UnityAction[] upgradeActions = { s.PurchaseBottle, s.PurchaseFishFarm, s.PurchaseAttackDamage };
			s.shop_upgrade_purchaseButton = new GameObject[3];
			s.shop_upgrade_price_text = new Text[3];
			s.shop_upgrade_explanation_text = new Text[3];
			t.shopUpgradeTitleText = new Text[3];
			for (int i = 0; i < 3; i++)
			{
				Transform entry = Inspector.Obj("shopUpgrade" + i, s.shop_upgradeScrollRect.transform).transform;
				t.shopUpgradeTitleText[i] = Inspector.Label("shopUpgradeTitleText" + i, entry);
				s.shop_upgrade_explanation_text[i] = Inspector.Label("shopUpgradeExplanationText" + i, entry);
				// The same GameObject is both stored in shop_upgrade_purchaseButton and used as
				// the parent of its price and purchase labels.
				GameObject buy = s.shop_upgrade_purchaseButton[i] = Inspector.Button(upgrades[i], entry, upgradeActions[i]);
				s.shop_upgrade_price_text[i] = Inspector.Label("upgradePriceText" + i, buy.transform);
				purchaseTexts.Add(Inspector.Label("upgradePurchaseText" + i, buy.transform));
			}

			// shop: harpoon boxes (3, 12, 60 gems)
			s.shop_harpoonBoxScrollRect = Inspector.Obj("shop_harpoonBoxScrollRect", s.shop.transform);
			// Box entries get only title, explanation and a purchase label. No price label is
			// stored for them, unlike ships and upgrades.
			t.shopHarpoonTitleText = new Text[3];
			t.shopHarpoonExplanationText = new Text[3];
			for (int i = 0; i < 3; i++)
			{
				int k = i;
				Transform entry = Inspector.Obj("shopHarpoonBox" + i, s.shop_harpoonBoxScrollRect.transform).transform;
				t.shopHarpoonTitleText[i] = Inspector.Label("shopHarpoonTitleText" + i, entry);
				t.shopHarpoonExplanationText[i] = Inspector.Label("shopHarpoonExplanationText" + i, entry);
				purchaseTexts.Add(Inspector.Label("boxPurchaseText" + i,
					Inspector.Button("PurchaseHarpoonBox" + i, entry, () => s.PurchaseHarpoonBox(k)).transform));
			}

			// shop: gem packs (billing; buttons added with the IAPManager) and gold packs
			s.shop_gemScrollRect = Inspector.Obj("shop_gemScrollRect", s.shop.transform);
			// There are seven entries. Entries 0–3 are the billing packs and get unit and price
			// labels; their buttons come later from Build. Entries 4–6 are gold packs whose button
			// is chosen by i-4, for example i=5 gives "Purchase100Gold" wired to
			// s.Purchase100Gold.
			t.shopGemMoneyTitleText = new Text[7];
			t.shopGemMoneyExplanationText = new Text[7];
			t.iapUnitText = new Text[4];
			t.iapPriceText = new Text[4];
			UnityAction[] goldActions = { s.Purchase20Gold, s.Purchase100Gold, s.Purchase500Gold };
			for (int i = 0; i < 7; i++)
			{
				Transform entry = Inspector.Obj("shopGem" + i, s.shop_gemScrollRect.transform).transform;
				t.shopGemMoneyTitleText[i] = Inspector.Label("shopGemMoneyTitleText" + i, entry);
				t.shopGemMoneyExplanationText[i] = Inspector.Label("shopGemMoneyExplanationText" + i, entry);
				if (i < 4)
				{
					t.iapUnitText[i] = Inspector.Label("iapUnitText" + i, entry);
					t.iapPriceText[i] = Inspector.Label("iapPriceText" + i, entry);
				}
				else
					Inspector.Button(new[] { "Purchase20Gold", "Purchase100Gold", "Purchase500Gold" }[i - 4], entry, goldActions[i - 4]);
			}

			// the harpoon box opening: tap the box, see the harpoon (or the gems it turned into), confirm
			s.resultHarpoon = Inspector.Obj("shopResultHarpoon", canvas);
			Transform box = s.resultHarpoon.transform;
			// The box button also carries an Animator and ShakeHarpoonBox, and s keeps it as
			// box_backEffect.
			s.box_backEffect = Inspector.Button("ShopClickHarpoonBox", box, s.ClickHarpoonBox);
			s.box_backEffect.AddComponent<Animator>();
			s.box_backEffect.AddComponent<ShakeHarpoonBox>();
			s.boxImage = Inspector.Obj("shopBoxImage", box).AddComponent<Image>();
			s.harpoonImage = Inspector.Obj("shopHarpoonImage", box);
			s.harpoonImage.AddComponent<Image>();
			s.result_harpoon_effect_first = Inspector.Obj("shop_harpoon_effect_first", box);
			s.result_harpoon_effect_already = Inspector.Obj("shop_harpoon_effect_already", box);
			// The replacement-gem text and the already-owned text live under the "already" effect,
			// so they show only when that effect object is active.
			s.replaceGemText = Inspector.Label("shopReplaceGemText", s.result_harpoon_effect_already.transform);
			t.alreadyPossessHarpoonText = Inspector.Label("shopAlreadyPossessHarpoonText", s.result_harpoon_effect_already.transform);
			s.result_harpoon_confirmButton = Inspector.Button("CloseHarpoonGacha", box, s.CloseHarpoonGacha);
			t.harpoonAcceptText = Inspector.Label("shopHarpoonAcceptText", s.result_harpoon_confirmButton.transform);
			// The result view's children are hidden one by one as well as the view itself, so they
			// stay hidden when resultHarpoon is later shown. shopAndInventory goes last, after
			// everything inside it has been built.
			foreach (GameObject g in new[] { s.harpoonImage, s.result_harpoon_effect_first, s.result_harpoon_effect_already,
				s.result_harpoon_confirmButton, s.resultHarpoon, s.shopAndInventory })
				g.SetActive(false);

			// The labels are converted only now, once every section has added to the lists, so the
			// array order is the build order described at the lists' declaration.
			t.purchaseText = purchaseTexts.ToArray();
			t.equippedText = equippedTexts.ToArray();
			// These backgrounds and the selected or deselected button sprites are bare Sprite
			// objects carrying only a name.
			s.inventory_normal_bg = new Sprite { name = "inventory_normal_bg" };
			s.inventory_activeInfo_bg = new Sprite { name = "inventory_activeInfo_bg" };
			s.selectedButtonSprite = new Sprite { name = "selectedButtonSprite" };
			s.deselectedButtonSprite = new Sprite { name = "deselectedButtonSprite" };
		}

		/// <summary>
		/// Builds a text label and a fill image for each of fuel, speed and consumption, named from
		/// the prefix. The "shopShip" and "inventoryShip" prefixes keep the shop and inventory
		/// graphs of the same ship apart.
		/// </summary>
		static ShipAndHarpoonInfo.ShipInfoGraph ShipGraph(Transform parent, string name) => new ShipAndHarpoonInfo.ShipInfoGraph
		{
			maxFuelText = Inspector.Label(name + "Fuel", parent), maxFuelGraphFill = Fill(name + "FuelBar", parent),
			shipSpeedText = Inspector.Label(name + "Speed", parent), shipSpeedGraphFill = Fill(name + "SpeedBar", parent),
			consumeFuelSpeedText = Inspector.Label(name + "Consume", parent), consumeFuelSpeedGraphFill = Fill(name + "ConsumeBar", parent)
		};

		// ---- fish book (FishBookManager, BookTranslate): five level tabs, an entry per fish ----

		static void FishBook(Transform canvas)
		{
			GameObject obj = Inspector.Obj("FishBookManager");
			var b = obj.AddComponent<FishBookManager>();
			var t = obj.AddComponent<BookTranslate>();
			Inspector.Button("OpenFishBook", canvas, b.OpenFishBook);
			b.fishBook = Inspector.Obj("fishBook", canvas);
			Inspector.Button("OnlyCloseFishBook", b.fishBook.transform, b.OnlyCloseFishBook);
			// There are five levels, each with a tab and a fish list. There are 15 star images
			// because tab i gets i+1 stars: 1+2+3+4+5.
			b.fishList = new GameObject[5];
			b.topButtonBGImage = new Image[5];
			b.topButtonStarImage = new Image[15];
			// star keeps counting across tabs. Tab 0 gets star0, tab 1 gets star1–2, tab 2 gets
			// star3–5, and tab 4 gets star10–14.
			for (int i = 0, star = 0; i < 5; i++)
			{
				int k = i;
				GameObject tab = Inspector.Button("SelectFishLevelTap" + i, b.fishBook.transform, () => b.SelectFishLevelTap(k));
				b.topButtonBGImage[i] = tab.GetComponent<Image>();
				for (int j = 0; j <= i; j++, star++)
					b.topButtonStarImage[star] = Inspector.Obj("star" + star, tab.transform).AddComponent<Image>();
				b.fishList[i] = Inspector.Obj("fishList" + i, b.fishBook.transform);
			}
			// Each pair has the plain sprite at index 0 and the selected one at index 1.
			b.topButtonBGSprite = Sprites(new[] { "tab", "tab selected" });
			b.topButtonStarSprite = Sprites(new[] { "star", "star selected" });

			// The farm fish come from Scene1 and are indexed by item number, so farmFish[n] must
			// exist for every n listed in GameData.Fish.
			GameObject[] farmFish = Scene1.FarmFish();
			// These arrays are sized by the item count but filled only at the item numbers in
			// GameData.Fish. Other slots stay null, or 0 for fishPrice.
			b.lockImage = new GameObject[Items];
			b.fishImage = new Image[Items];
			b.unlockFishImage = new Sprite[Items];
			b.lockFishImage = new Sprite[Items];
			b.fishSellPriceText = new Text[Items];
			b.fishProducePriceText = new Text[Items];
			b.fishPrice = new int[Items];
			b.fishfarm_fish = new FishFarm_Fish[Items];
			t.titleText = new Text[Items];
			t.rightStatsInfo = new Text[Items];
			t.leftStatsInfo = new Text[Items];
			// j walks the parallel tables Fish, FishLevel, FishName and FishPrice, while n is the
			// item number used as the array index. FishLevel values must lie in 0–4 to pick one of
			// the five lists.
			for (int j = 0; j < GameData.Fish.Length; j++)
			{
				int n = GameData.Fish[j];
				Transform entry = Inspector.Obj("book" + n, b.fishList[GameData.FishLevel[j]].transform).transform;
				b.fishImage[n] = Inspector.Obj("fishImage" + n, entry).AddComponent<Image>();
				b.lockImage[n] = Inspector.Obj("lockImage" + n, entry);
				b.unlockFishImage[n] = new Sprite { name = GameData.FishName[j] };
				b.lockFishImage[n] = new Sprite { name = GameData.FishName[j] + " (locked)" };
				b.fishSellPriceText[n] = Inspector.Label("fishSellPriceText" + n, entry);
				b.fishProducePriceText[n] = Inspector.Label("fishProducePriceText" + n, entry);
				b.fishPrice[n] = GameData.FishPrice[j];
				b.fishfarm_fish[n] = farmFish[n].GetComponent<FishFarm_Fish>();
				t.titleText[n] = Inspector.Label("titleText" + n, entry);
				t.rightStatsInfo[n] = Inspector.Label("rightStatsInfo" + n, entry);
				t.leftStatsInfo[n] = Inspector.Label("leftStatsInfo" + n, entry);
			}
			// Both info arrays are left empty, with no controllers assigned.
			t.fishInfo = new ItemController[0];
			t.attackFishInfo = new AttackFishController[0];
			// The book is hidden after all its entries exist; the OpenFishBook button is on the
			// canvas, outside it.
			b.fishBook.SetActive(false);
		}

		// ---- options (OptionController) and cloud saves (CloudManager) ----

		static void Options(Transform canvas, int scene)
		{
			var o = Inspector.Obj("OptionController").AddComponent<OptionController>();
			var cloud = Inspector.Obj("CloudManager").AddComponent<CloudManager>();
			if (scene == 0)
				Inspector.Button("OptionButtonOpen", canvas, o.OptionButtonOpen);
			else
				Inspector.Button("FishFarmOptionButtonOpen", canvas, o.FishFarmOptionButtonOpen);

			o.mainOption = Inspector.Obj("mainOption", canvas);
			Transform main = o.mainOption.transform;
			// The main and in-game panels each have their own music and SFX buttons, but both call
			// the same MusicOnOFF and SFXONOFF. Their Images and labels are stored separately.
			o.main_musicButton = Inspector.Button("MusicOnOFF", main, o.MusicOnOFF).GetComponent<Image>();
			o.main_musicText = Inspector.Label("main_musicText", o.main_musicButton.transform);
			o.main_SFXButton = Inspector.Button("SFXONOFF", main, o.SFXONOFF).GetComponent<Image>();
			o.main_SFXText = Inspector.Label("main_SFXText", o.main_SFXButton.transform);
			Inspector.Button("MainOptionClose", main, o.MainOptionClose);
			Inspector.Button("RankButton", main, o.RankButton);
			Inspector.Button("AchievementButton", main, o.AchievementButton);
			Inspector.Button("CommunityButton", main, o.CommunityButton);
			// The lambda reads GPGSManager.Instance when clicked, not while building, so the
			// instance does not need to exist yet.
			Inspector.Button("ShowAllLeaderBoard", main, () => GPGSManager.Instance.ShowAllLeaderBoard());
			Inspector.Button("SaveCloudData", main, cloud.SaveCloudData);
			Inspector.Button("LoadCloudData", main, cloud.LoadCloudData);
			Inspector.Button("ShowCloudSaveFiles", main, cloud.ShowCloudSaveFiles);
			// The slime button's Image and its gem tag child are kept on o.
			GameObject slime = Inspector.Button("SlimeAdsButton", main, o.SlimeAdsButton);
			o.slimeImage = slime.GetComponent<Image>();
			o.slimeGemTag = Inspector.Obj("slimeGemTag", slime.transform);

			o.ingameOption = Inspector.Obj("ingameOption", canvas);
			Transform ingame = o.ingameOption.transform;
			o.ingame_musicButton = Inspector.Button("ingame_MusicOnOFF", ingame, o.MusicOnOFF).GetComponent<Image>();
			o.ingame_musicText = Inspector.Label("ingame_musicText", o.ingame_musicButton.transform);
			o.ingame_SFXButton = Inspector.Button("ingame_SFXONOFF", ingame, o.SFXONOFF).GetComponent<Image>();
			o.ingame_SFXText = Inspector.Label("ingame_SFXText", o.ingame_SFXButton.transform);
			Inspector.Button("IngameOptionClose", ingame, o.IngameOptionClose);
			Inspector.Button("ResumeButton", ingame, o.ResumeButton);
			Inspector.Button("RestartButton", ingame, o.RestartButton);
			Inspector.Button("RankUploadButton", ingame, o.RankUploadButton);

			o.quitDialog = Inspector.Obj("quitDialog", canvas);
			o.option_reallyQuitText = Inspector.Label("option_reallyQuitText", o.quitDialog.transform);
			// Each answer label is made as a child of the button created inside the same call.
			o.option_yesQuitText = Inspector.Label("option_yesQuitText", Inspector.Button("QuitGame", o.quitDialog.transform, o.QuitGame).transform);
			o.option_noQuitText = Inspector.Label("option_noQuitText", Inspector.Button("ResumeGame", o.quitDialog.transform, o.ResumeGame).transform);

			o.reallySlimeDownloadPanel = Inspector.Obj("reallySlimeDownloadPanel", canvas);
			Transform ask = o.reallySlimeDownloadPanel.transform;
			o.option_reallyInstallSlimeText = Inspector.Label("option_reallyInstallSlimeText", ask);
			o.option_yesInstallText = Inspector.Label("option_yesInstallText", Inspector.Button("YesInstallSlimeGame", ask, o.YesInstallSlimeGame).transform);
			o.option_noInstallText = Inspector.Label("option_noInstallText",
				Inspector.Button("NoInstallSlimeGame", ask, () => o.reallySlimeDownloadPanel.SetActive(false)).transform);

			o.successToAchieveSlimeGem = Inspector.Obj("successToAchieveSlimeGem", canvas);
			Transform got = o.successToAchieveSlimeGem.transform;
			o.option_achieveGemBySlimeText = Inspector.Label("option_achieveGemBySlimeText", got);
			o.option_achieveGemBySlimeConfirmText = Inspector.Label("option_achieveGemBySlimeConfirmText",
				Inspector.Button("ConfirmSlimeGem", got, () => o.successToAchieveSlimeGem.SetActive(false)).transform);
			Inspector.Fill(o);   // on/off and slime sprites
			// All five option dialogs start hidden, while the buttons that open them sit on the
			// canvas.
			foreach (GameObject g in new[] { o.mainOption, o.ingameOption, o.quitDialog, o.reallySlimeDownloadPanel, o.successToAchieveSlimeGem })
				g.SetActive(false);
		}

		// ---- ads: the free-gem video (UnityAdHelper dialogs, the MovieImage button with its AdsTimer), the interstitial ----

		static void Ads(Transform canvas)
		{
			var ads = Inspector.Obj("AdsManager").AddComponent<UnityAdHelper>();
			// The free-gem button opens the confirmation dialog. It also carries the Animator and
			// the AdsTimer whose label and panel are its children.
			GameObject movie = Inspector.Button("MovieImage", canvas, ads.OpenConfirmWatchDialog);
			movie.AddComponent<Animator>();
			var timer = movie.AddComponent<AdsTimer>();
			timer.timerText = Inspector.Label("timerText", movie.transform);
			// The timer label starts disabled.
			timer.timerText.enabled = false;
			timer.freeGemPanel = Inspector.Obj("freeGemPanel", movie.transform);

			ads.confirmWatchAd = Inspector.Obj("confirmWatchAd", canvas);
			Transform ask = ads.confirmWatchAd.transform;
			ads.reallyWatchAdsText = Inspector.Label("reallyWatchAdsText", ask);
			// Yes starts the rewarded video and No closes the dialog; both answer labels are
			// children of their buttons.
			ads.yesWatchText = Inspector.Label("yesWatchText", Inspector.Button("ShowRewardedGemAd", ask, ads.ShowRewardedGemAd).transform);
			ads.noWatchText = Inspector.Label("noWatchText", Inspector.Button("CloseConfirmWatchDialog", ask, ads.CloseConfirmWatchDialog).transform);
			ads.adSuccessDialog = Inspector.Obj("adSuccessDialog", canvas);
			ads.getGemByAdText = Inspector.Label("getGemByAdText", ads.adSuccessDialog.transform);
			ads.confirmGemByAdText = Inspector.Label("confirmGemByAdText",
				Inspector.Button("CloseGetGemDialog", ads.adSuccessDialog.transform, ads.CloseGetGemDialog).transform);
			ads.adErrorDialog = Inspector.Obj("adErrorDialog", canvas);
			ads.failWatchText = Inspector.Label("failWatchText", ads.adErrorDialog.transform);
			ads.confirmFailWatchText = Inspector.Label("confirmFailWatchText",
				Inspector.Button("CloseErrorDialog", ads.adErrorDialog.transform, ads.CloseErrorDialog).transform);
			// The three ad dialogs start hidden; the MovieImage button and the ShowAd button stay
			// visible on the canvas.
			foreach (GameObject g in new[] { ads.confirmWatchAd, ads.adSuccessDialog, ads.adErrorDialog })
				g.SetActive(false);
			// ShowAd is passed as a static method of UnityAdHelper, not through the ads instance.
			Inspector.Button("ShowAd", canvas, UnityAdHelper.ShowAd);
			// AdmobManager is added with no fields or buttons wired to it.
			Inspector.Obj("AdmobManager").AddComponent<AdmobManager>();
		}

		// ---- small helpers ----


		static Image Fill(string name, Transform parent) => Inspector.Obj(name, parent).AddComponent<Image>();

		/// <summary>
		/// The result keeps the order of names, so element i is a new Sprite named names[i] with
		/// nothing else set.
		/// </summary>
		static Sprite[] Sprites(string[] names) => Array.ConvertAll(names, n => new Sprite { name = n });
	}
}
