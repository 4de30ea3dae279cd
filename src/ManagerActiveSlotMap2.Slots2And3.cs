/*
 * Handles taps on the second and third build slots of the map: each method gets a 2D raycast hit
 * and reacts to the tag of the object it struck. Tapping a slot opens its build panel and resets
 * the troop-choice counters. Each build menu entry is forwarded to ClickMenuOutTroop with the
 * troop's price and placement. Tapping the placed troop's marker opens the upgrade panel and
 * checks each upgrade price against gold, and the upgrade entry needs two taps. Lock and sell
 * handling run on every call, and both methods read and write the same click fields and
 * click_upgrade counter.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class ManagerActiveSlotMap2 : MonoBehaviour {

	/// <summary>
	/// Runs with the hit for slot 2. The tag tests are separate ifs, not else-if. The
	/// ClickMenuOutTroop, SetAllObjDisiable and ClickSells calls run whatever the tag, and each
	/// gets the hit together with the tag string it is meant for.
	/// </summary>
	private void ActiveSlot2(Vector2 worldPoint, RaycastHit2D hit){ 

		// hit.collider is tested first because RaycastHit2D.transform is null when the ray struck
		// nothing, and reading its tag would then throw.
		if( hit.collider != null  && hit.transform.tag == "Active_Slot2" ){
			audio_click[0].Play ();

			// Index 1 stands for slot 2, and the same 1 is passed to
			// CheckClickDisiableAllOutTroops below; ActiveSlot3 passes 2 to both.
			CheckIndexActiveManiMenuPanel (1); 

			// Opens the slot's build panel at the tapped slot's position at z -4 with scale 1.6;
			// the upgrade panel opened further down uses 1.4.
			SetMenuMainPanels (0, 0, 0, delay, 1.6f, 1.6f, 0, hit.transform.position.x, hit.transform.position.y, -4f, menu_mainpanel2);

			SetDoScaleMenuUpgrade ();

			SetCircle ();

			SetHintPanelDisiable ();

			// Each call returns the new value of its click field, which is stored back because the
			// field is passed without ref. These run before the ClickMenuOutTroop calls below, so
			// those calls read the counters as this tap left them. The six calls differ only in
			// their troop list.
			click1 = CheckClickDisiableAllOutTroops (click1,1, 1, 0, listMinigun,  listIconOk	); 
			click2 = CheckClickDisiableAllOutTroops (click2,1, 1, 0, listFiregun,  listIconOk	); 
			click3 = CheckClickDisiableAllOutTroops (click3,1, 1, 0, listIcegun,   listIconOk	); 
			click6 = CheckClickDisiableAllOutTroops (click6,1, 1, 0, listRocketgun,listIconOk	); 
			click7 = CheckClickDisiableAllOutTroops (click7,1, 1, 0, listLasergun, listIconOk	); 
			click8 = CheckClickDisiableAllOutTroops (click8,1, 1, 0, listTestlagun,listIconOk	); 
		}

		// One call per build menu entry, each with the entry tag, its click counter, the troop
		// object to place, a one-hot int set and a one-hot bool set marking the troop, its price
		// and four scale values. Prices are 100 minigun, 120 firegun, 90 icegun, 80 rocketgun, 135
		// lasergun and 110 testlagun. The y position is raised 0.1 for icegun and rocketgun and
		// 0.3 for lasergun; the others sit on the slot.
		ClickMenuOutTroop (hit, "menu_minigun2", click1, 1,2, color, delay, active_slot2.transform.position.x, active_slot2.transform.position.y, minigun2, circle2, icon_ok2,  1, 0, 0, 0, 0, 0, shootice2, firegun2, rocketgun2, lasergun2, Testlagun2,  hint_panel_minigun,hint_panel_firegun, hint_panel_shootice, ManagerOurTroops,  menu_mainpanel2,  active_slot2,  Virtual2, gold, txtGold, 100, true, false, false, false, false, false, 1.8f, 1.8f, 1.4f, 0.7f );
		ClickMenuOutTroop (hit, "menu_firegun2", click2, 1,2, color, delay, active_slot2.transform.position.x, active_slot2.transform.position.y, firegun2, circle2, icon_ok2,    0, 1, 0, 0, 0, 0, shootice2, minigun2, rocketgun2, lasergun2, Testlagun2, hint_panel_firegun ,hint_panel_minigun, hint_panel_shootice,  ManagerOurTroops,  menu_mainpanel2,  active_slot2,  Virtual2, gold, txtGold,  120, false, true, false, false, false, false, 1.8f, 1.8f, 1.4f, 0.7f );
		ClickMenuOutTroop (hit, "menu_icegun2",  click3, 1,2, color, delay, active_slot2.transform.position.x, active_slot2.transform.position.y + .1f, shootice2, circle2, icon_ok2,  0, 0, 1, 0, 0, 0, firegun2, minigun2 , rocketgun2, lasergun2,  Testlagun2, hint_panel_shootice,  hint_panel_minigun, hint_panel_firegun,  ManagerOurTroops,  menu_mainpanel2,  active_slot2,  Virtual2, gold, txtGold, 90, false, false, true, false, false, false, 1.8f, 1.8f, 1.3f, 0.65f );
		ClickMenuOutTroop (hit, "menu_rocketgun2",click6, 1,2, color, delay, active_slot2.transform.position.x, active_slot2.transform.position.y + .1f, rocketgun2, circle2,icon_ok2,   0, 0, 0, 1, 0, 0, firegun2, minigun2, shootice2, lasergun2,  Testlagun2,  hint_panel_shootice, hint_panel_minigun,  hint_panel_firegun,  ManagerOurTroops, menu_mainpanel2,  active_slot2,  Virtual2, gold, txtGold, 80, false, false, false, true, false, false, 2.4f, 2f, 1.6f, 0.8f);
		ClickMenuOutTroop (hit, "menu_lasergun2",click7, 1,2, color, delay, active_slot2.transform.position.x, active_slot2.transform.position.y + .3f , lasergun2, circle2,icon_ok2,    0, 0, 0, 0, 1, 0, firegun2,  minigun2, shootice2, rocketgun2,  Testlagun2,   hint_panel_shootice, hint_panel_minigun,  hint_panel_firegun, ManagerOurTroops,  menu_mainpanel2,  active_slot2,  Virtual2, gold, txtGold, 135, false, false, false, false, true, false, 2f, 2f, 1.4f, 0.7f);
		ClickMenuOutTroop (hit, "menu_testlagun2",click8, 1,2, color,  delay, active_slot2.transform.position.x, active_slot2.transform.position.y, Testlagun2, circle2,icon_ok2,    0, 0, 0, 0, 0, 1, firegun2 ,minigun2, shootice2, rocketgun2, lasergun2,  hint_panel_shootice, hint_panel_minigun,  hint_panel_firegun, ManagerOurTroops,  menu_mainpanel2,  active_slot2,  Virtual2, gold, txtGold, 110, false, false, false, false, false, true, 2f, 2f, 1.4f, 0.7f);

		// Tapping the troop placed on slot 2 opens its upgrade panel. Each
		// CheckAllClickWhenClickVirtual call gets every menu entry and troop object of one kind
		// for slots 1 to 10, and its result is stored back into click1, click2, click3, click6 or
		// click7.
		if(hit.collider != null  && hit.transform.tag == "virtual2"){ 
 
			click1 = CheckAllClickWhenClickVirtual (click1, 1, 0, menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4, menu_minigun5, menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10,
				minigun1, minigun2, minigun3, minigun4, minigun5, minigun6, minigun7, minigun8, minigun9, minigun10);
			click2 = CheckAllClickWhenClickVirtual (click2, 1, 0, menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, menu_firegun5, menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10,
				firegun1, firegun2, firegun3, firegun4, firegun5, firegun6, firegun7, firegun8, firegun9, firegun10);
			click3 = CheckAllClickWhenClickVirtual (click3, 1, 0, menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4, menu_icegun5, menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10,
				shootice1, shootice2, shootice3, shootice4, shootice5, shootice6, shootice7, shootice8, shootice9, shootice10);
			click6 = CheckAllClickWhenClickVirtual (click6, 1, 0, menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, menu_rocketgun4, menu_rocketgun5, menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10,
				rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5, rocketgun6, rocketgun7, rocketgun8, rocketgun9, rocketgun10);
			click7 = CheckAllClickWhenClickVirtual (click7, 1, 0, menu_lasergun1, menu_lasergun2, menu_lasergun3, menu_lasergun4, menu_lasergun5, menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10, 
				lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7, lasergun8, lasergun9, lasergun10);

			// These three calls run before SetMenuMainPanels opens this slot's upgrade panel. The
			// panel is placed at active_slot2's position, not at the tapped object's.
			HideMenuUpgrades ();

			SetDisiableMenuPanel (); 

			SetCircle ();
			SetMenuMainPanels (0, 0, 0, delay, 1.4f, 1.4f, 0, active_slot2.transform.position.x, active_slot2.transform.position.y, -4f, menu_upgrade2);
			// Called for all six base troops and, below, all six level-2 troops of this slot. Each
			// call pairs an object with its upgrade price and matching price object, and all share
			// this slot's child and disabled objects. Level 1 to 2 costs 150, 170, 140, 130, 200
			// and 160.
			CheckGoldWhenClickVirtualUpgrade (minigun2,   menu_price_150,  menu_upgrade2_chil, gold, 150, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (firegun2,   menu_price_170,  menu_upgrade2_chil, gold, 170, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (shootice2,  menu_price_140,  menu_upgrade2_chil, gold, 140, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (rocketgun2, menu_price_130,  menu_upgrade2_chil, gold, 130, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (lasergun2,  menu_price_200,  menu_upgrade2_chil, gold, 200, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (Testlagun2, menu_price_160,  menu_upgrade2_chil, gold, 160, menu_upgrade2_dis); 

			// Each level 2 to 3 price is the same troop's level-1 price plus 60, for example
			// minigun 150 + 60 = 210 and lasergun 200 + 60 = 260.
			CheckGoldWhenClickVirtualUpgrade (minigun2lv2,   menu_price_210,  menu_upgrade2_chil, gold, 210, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (firegun2lv2,   menu_price_230,  menu_upgrade2_chil, gold, 230, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (icegun2lv2,    menu_price_200,  menu_upgrade2_chil, gold, 200, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (rocketgun2lv2, menu_price_190,  menu_upgrade2_chil, gold, 190, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (lasergun2lv2,  menu_price_260,  menu_upgrade2_chil, gold, 260, menu_upgrade2_dis); 
			CheckGoldWhenClickVirtualUpgrade (testlagun2lv2, menu_price_220,  menu_upgrade2_chil, gold, 220, menu_upgrade2_dis); 

		} 

		// The upgrade entry works in two taps counted by click_upgrade. At 1, the confirm icon is
		// placed over the entry. At 2, Click2Upgrade runs.
		if( hit.collider != null  && hit.transform.tag == "menu_upgrade2"){

			click_upgrade++;

			if(click_upgrade == 1){
				icon_ok_upgrade.SetActive (true);
				// z is fixed at 0 rather than copied from the entry, so the icon is placed in the
				// z = 0 plane.
				icon_ok_upgrade.transform.position = new Vector3 (  hit.transform.position.x, hit.transform.position.y  , 0); 


			}

			if(click_upgrade == 2){
				// Receives all three levels of each troop for slot 2, the gold values, and the
				// level-1 prices with their price objects. The order is minigun, firegun, icegun,
				// rocketgun, lasergun, testlagun.
				Click2Upgrade (minigun2, minigun2lv2, minigun2lv3, 
					firegun2, firegun2lv2, firegun2lv3, 
					shootice2,  icegun2lv2,  icegun2lv3, 
					rocketgun2, rocketgun2lv2, rocketgun2lv3, 
					lasergun2, lasergun2lv2, lasergun2lv3,
					Testlagun2, testlagun2lv2, testlagun2lv3,
					gold, txtGold, 150, 170, 140, 130, 200, 160, active_slot2,  menu_upgrade2, icon_ok_upgrade,
					menu_price_150, menu_price_170, menu_price_140, menu_price_130, menu_price_200, menu_price_160);
			}

		} 

		// Receives the lock entry tag and the six troop names for this slot; the icegun name is
		// given here as ShotIce2.
		SetAllObjDisiable (hit, "menu_lock2", "minigun2", "firegun2","ShotIce2","rocketgun2", "lasergun2","testlagun2",menu_upgrade2); 

		// Sell values are 85, 105, 75, 65, 135 and 95 in troop order. Minigun's 85 is its 100
		// build price less 15, and the same 15 gap holds for every troop but lasergun, whose sell
		// value equals its 135 price. The isActive fields go in without ref, so the call cannot
		// reassign them.
		ClickSells (hit, "menu_sell2",  minigun2, minigun2lv2, minigun2lv3,
			firegun2, firegun2lv2, firegun2lv3, shootice2, icegun2lv2, icegun2lv3, rocketgun2, rocketgun2lv2, rocketgun2lv3,
			lasergun2, lasergun2lv2, lasergun2lv3,
			Testlagun2, testlagun2lv2, testlagun2lv3, 
			active_slot2, menu_upgrade2,  Virtual2, circle2,
			gold, txtGold, 85, 105, 75, 65, 135, 95, isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);
	}

	/// <summary>
	/// Follows the same steps as ActiveSlot2 for slot 3, using the slot-3 objects, index 2, the
	/// tags Active_Slot3, virtual3 and menu_upgrade3, and the same prices. circle2 is passed here
	/// as well, so both slots hand the same circle object on.
	/// </summary>
	private void ActiveSlot3(Vector2 worldPoint, RaycastHit2D hit){ 

		if( hit.collider != null  && hit.transform.tag == "Active_Slot3" ){
			audio_click[0].Play ();

			// Index 2 stands for slot 3, matching the index given to
			// CheckIndexActiveManiMenuPanel-paired calls below.
			CheckIndexActiveManiMenuPanel (2); 

			SetMenuMainPanels (0, 0, 0, delay, 1.6f, 1.6f, 0, hit.transform.position.x, hit.transform.position.y, -4f, menu_mainpanel3);

			SetDoScaleMenuUpgrade ();

			SetCircle ();

			SetHintPanelDisiable ();

			// The 2 here matches CheckIndexActiveManiMenuPanel (2) above, so the counters are
			// reset against slot 3.
			click1 = CheckClickDisiableAllOutTroops (click1,1, 2, 0, listMinigun,  listIconOk	); 
			click2 = CheckClickDisiableAllOutTroops (click2,1, 2, 0, listFiregun,  listIconOk	); 
			click3 = CheckClickDisiableAllOutTroops (click3,1, 2, 0, listIcegun,   listIconOk	); 
			click6 = CheckClickDisiableAllOutTroops (click6,1, 2, 0, listRocketgun,listIconOk	); 
			click7 = CheckClickDisiableAllOutTroops (click7,1, 2, 0, listLasergun, listIconOk	); 
			click8 = CheckClickDisiableAllOutTroops (click8,1, 2, 0, listTestlagun,listIconOk	); 
		}

		// Uses the slot-2 prices, flags and y offsets, but places the troop relative to
		// active_slot3 and uses icon_ok3.
		ClickMenuOutTroop (hit, "menu_minigun3", click1, 1,2, color, delay, active_slot3.transform.position.x, active_slot3.transform.position.y, minigun3, circle2, icon_ok3,  1, 0, 0, 0, 0, 0, shootice3, firegun3, rocketgun3, lasergun3, Testlagun3,  hint_panel_minigun,hint_panel_firegun, hint_panel_shootice, ManagerOurTroops,  menu_mainpanel3,  active_slot3,  Virtual3, gold, txtGold, 100, true, false, false, false, false, false, 1.8f, 1.8f, 1.4f, 0.7f );
		ClickMenuOutTroop (hit, "menu_firegun3", click2, 1,2, color, delay, active_slot3.transform.position.x, active_slot3.transform.position.y, firegun3, circle2, icon_ok3,    0, 1, 0, 0, 0, 0, shootice3, minigun3, rocketgun3, lasergun3, Testlagun3, hint_panel_firegun ,hint_panel_minigun, hint_panel_shootice,  ManagerOurTroops,  menu_mainpanel3,  active_slot3,  Virtual3, gold, txtGold,  120, false, true, false, false, false, false, 1.8f, 1.8f, 1.4f, 0.7f );
		ClickMenuOutTroop (hit, "menu_icegun3",  click3, 1,2, color, delay, active_slot3.transform.position.x, active_slot3.transform.position.y + .1f, shootice3, circle2, icon_ok3,  0, 0, 1, 0, 0, 0, firegun3, minigun3 , rocketgun3, lasergun3,  Testlagun3, hint_panel_shootice,  hint_panel_minigun, hint_panel_firegun,  ManagerOurTroops,  menu_mainpanel3,  active_slot3,  Virtual3, gold, txtGold, 90, false, false, true, false, false, false, 1.8f, 1.8f, 1.3f, 0.65f );
		ClickMenuOutTroop (hit, "menu_rocketgun3",click6, 1,2, color, delay, active_slot3.transform.position.x, active_slot3.transform.position.y + .1f, rocketgun3, circle2,icon_ok3,   0, 0, 0, 1, 0, 0, firegun3, minigun3, shootice3, lasergun3,  Testlagun3,  hint_panel_shootice, hint_panel_minigun,  hint_panel_firegun,  ManagerOurTroops, menu_mainpanel3,  active_slot3,  Virtual3, gold, txtGold, 80, false, false, false, true, false, false, 2.4f, 2f, 1.4f, 0.7f);
		ClickMenuOutTroop (hit, "menu_lasergun3",click7, 1,2, color, delay, active_slot3.transform.position.x, active_slot3.transform.position.y + .3f , lasergun3, circle2,icon_ok3,    0, 0, 0, 0, 1, 0, firegun3,  minigun3, shootice3, rocketgun3,  Testlagun3,   hint_panel_shootice, hint_panel_minigun,  hint_panel_firegun, ManagerOurTroops,  menu_mainpanel3,  active_slot3,  Virtual3, gold, txtGold, 135, false, false, false, false, true, false, 2f, 2f, 1.4f, 0.7f);
		ClickMenuOutTroop (hit, "menu_testlagun3",click8, 1,2, color,  delay, active_slot3.transform.position.x, active_slot3.transform.position.y, Testlagun3, circle2,icon_ok3,    0, 0, 0, 0, 0, 1, firegun3 ,minigun3, shootice3, rocketgun3, lasergun3,  hint_panel_shootice, hint_panel_minigun,  hint_panel_firegun, ManagerOurTroops,  menu_mainpanel3,  active_slot3,  Virtual3, gold, txtGold, 110, false, false, false, false, false, true, 2f, 2f, 1.4f, 0.7f);

		// Opens slot 3's upgrade panel after the same five counter updates that ActiveSlot2 runs
		// for its own marker.
		if(hit.collider != null  && hit.transform.tag == "virtual3"){ 

			click1 = CheckAllClickWhenClickVirtual (click1, 1, 0, menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4, menu_minigun5, menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10,
				minigun1, minigun2, minigun3, minigun4, minigun5, minigun6, minigun7, minigun8, minigun9, minigun10);
			click2 = CheckAllClickWhenClickVirtual (click2, 1, 0, menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, menu_firegun5, menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10,
				firegun1, firegun2, firegun3, firegun4, firegun5, firegun6, firegun7, firegun8, firegun9, firegun10);
			click3 = CheckAllClickWhenClickVirtual (click3, 1, 0, menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4, menu_icegun5, menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10,
				shootice1, shootice2, shootice3, shootice4, shootice5, shootice6, shootice7, shootice8, shootice9, shootice10);
			click6 = CheckAllClickWhenClickVirtual (click6, 1, 0, menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, menu_rocketgun4, menu_rocketgun5, menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10,
				rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5, rocketgun6, rocketgun7, rocketgun8, rocketgun9, rocketgun10);
			click7 = CheckAllClickWhenClickVirtual (click7, 1, 0, menu_lasergun1, menu_lasergun2, menu_lasergun3, menu_lasergun4, menu_lasergun5, menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10, 
				lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7, lasergun8, lasergun9, lasergun10);

			HideMenuUpgrades ();

			SetDisiableMenuPanel (); 

			SetCircle ();
			// The upgrade panel is positioned on active_slot3 at z -4 with scale 1.4.
			SetMenuMainPanels (0, 0, 0, delay, 1.4f, 1.4f, 0, active_slot3.transform.position.x, active_slot3.transform.position.y, -4f, menu_upgrade3);
			// Checks the same twelve prices as slot 2 against the slot-3 child and disabled
			// objects.
			CheckGoldWhenClickVirtualUpgrade (minigun3,   menu_price_150,  menu_upgrade3_chil, gold, 150, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (firegun3,   menu_price_170,  menu_upgrade3_chil, gold, 170, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (shootice3,  menu_price_140,  menu_upgrade3_chil, gold, 140, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (rocketgun3, menu_price_130,  menu_upgrade3_chil, gold, 130, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (lasergun3,  menu_price_200,  menu_upgrade3_chil, gold, 200, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (Testlagun3, menu_price_160,  menu_upgrade3_chil, gold, 160, menu_upgrade3_dis); 

			CheckGoldWhenClickVirtualUpgrade (minigun3lv2,   menu_price_210,  menu_upgrade3_chil, gold, 210, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (firegun3lv2,   menu_price_230,  menu_upgrade3_chil, gold, 230, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (icegun3lv2,    menu_price_200,  menu_upgrade3_chil, gold, 200, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (rocketgun3lv2, menu_price_190,  menu_upgrade3_chil, gold, 190, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (lasergun3lv2,  menu_price_260,  menu_upgrade3_chil, gold, 260, menu_upgrade3_dis); 
			CheckGoldWhenClickVirtualUpgrade (testlagun3lv2, menu_price_220,  menu_upgrade3_chil, gold, 220, menu_upgrade3_dis); 

		} 

		if( hit.collider != null  && hit.transform.tag == "menu_upgrade3"){

			// click_upgrade is the same field that ActiveSlot2 increments for its own upgrade
			// entry.
			click_upgrade++;

			if(click_upgrade == 1){
				icon_ok_upgrade.SetActive (true);
				icon_ok_upgrade.transform.position = new Vector3 (  hit.transform.position.x, hit.transform.position.y  , 0); 


			}

			if(click_upgrade == 2){
				// Receives the three levels of each slot-3 troop with the level-1 prices 150, 170,
				// 140, 130, 200 and 160.
				Click2Upgrade (minigun3, minigun3lv2, minigun3lv3, 
					firegun3, firegun3lv2, firegun3lv3, 
					shootice3,  icegun3lv2,  icegun3lv3, 
					rocketgun3, rocketgun3lv2, rocketgun3lv3, 
					lasergun3, lasergun3lv2, lasergun3lv3,
					Testlagun3, testlagun3lv2, testlagun3lv3,
					gold, txtGold, 150, 170, 140, 130, 200, 160, active_slot3,  menu_upgrade3, icon_ok_upgrade,
					menu_price_150, menu_price_170, menu_price_140, menu_price_130, menu_price_200, menu_price_160);
			}

		} 

		// Receives the slot-3 lock tag and troop names; the icegun name here is ShotIce3.
		SetAllObjDisiable (hit, "menu_lock3", "minigun3", "firegun3","ShotIce3","rocketgun3", "lasergun3","testlagun3",menu_upgrade3); 

		// Takes the same sell values as slot 2 and the same isActive fields, with slot 3's objects
		// and the shared circle2.
		ClickSells (hit, "menu_sell3",  minigun3, minigun3lv2, minigun3lv3,
			firegun3, firegun3lv2, firegun3lv3, shootice3, icegun3lv2, icegun3lv3, rocketgun3, rocketgun3lv2, rocketgun3lv3,
			lasergun3, lasergun3lv2, lasergun3lv3,
			Testlagun3, testlagun3lv2, testlagun3lv3, 
			active_slot3, menu_upgrade3,  Virtual3, circle2,
			gold, txtGold, 85, 105, 75, 65, 135, 95, isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);
	}

}
