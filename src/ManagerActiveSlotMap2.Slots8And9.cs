/*
 * Routes one 2D raycast hit, supplied by the caller, through the build-slot logic for slots 8 and
 * 9. Each method compares the hit object's tag with that slot's strings. The slot itself opens its
 * main panel, and the six menu entries go to ClickMenuOutTroop with an amount and a one-hot troop
 * selector. The virtual tag opens the upgrade panel and checks each possible occupant against
 * gold, menu_upgrade needs two taps to commit, and the lock and sell tags go to their own helpers.
 * Both slots read and write the same fields: the click counters, click_upgrade, gold and txtGold.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public partial class ManagerActiveSlotMap2 : MonoBehaviour {

	/// <summary>
	/// Runs the whole slot-8 sequence for one hit and does not read worldPoint. The sections are
	/// separate checks rather than an else-if chain, but a hit carries a single tag, so at most one
	/// of the inline tag tests below passes on each call.
	/// </summary>
	void ActiveSlot8(Vector3 worldPoint , RaycastHit2D hit){
		// hit.collider is tested first because a RaycastHit2D that hit nothing has a null
		// transform, and reading its tag would throw.
		if(hit.collider != null && hit.transform.tag == "Active_Slot8"){
			audio_click[0].Play ();
			// The index passed is one less than the slot number: 7 here and 8 in ActiveSlot9.
			CheckIndexActiveManiMenuPanel (7);
			// Places menu_mainpanel8 at the tapped slot's x and y with z fixed at -4, using the
			// shared delay and 1.6 for both size arguments; the upgrade panel later uses 1.4 in
			// the same positions.
			SetMenuMainPanels (0, 0,0,delay,1.6f,1.6f,0,
				hit.transform.position.x,hit.transform.position.y,-4,menu_mainpanel8);
			SetCircle ();
			SetDoScaleMenuUpgrade ();
			SetHintPanelDisiable ();
			// Each counter is passed in and reassigned from the helper's return value, so the
			// returned value becomes the shared counter. All six calls use index 7, their own
			// troop-type list and the shared listIconOk.
			click1 = CheckClickDisiableAllOutTroops (click1, 1, 7, 0, listMinigun, listIconOk);
			click2 = CheckClickDisiableAllOutTroops (click2, 1, 7, 0, listFiregun, listIconOk);
			click3 = CheckClickDisiableAllOutTroops (click3, 1, 7, 0, listIcegun, listIconOk);
			click6 = CheckClickDisiableAllOutTroops (click6, 1, 7, 0, listRocketgun, listIconOk);
			click7 = CheckClickDisiableAllOutTroops (click7, 1, 7, 0, listLasergun, listIconOk);
			click8 = CheckClickDisiableAllOutTroops (click8, 1, 7, 0, listTestlagun, listIconOk);

		}

		// The six ClickMenuOutTroop calls run on every invocation, whatever was hit, and each
		// reads active_slot8's position, so active_slot8 must be assigned even when the tap landed
		// elsewhere. The six ints and the six bools are one-hot in the order minigun, firegun,
		// icegun, rocketgun, lasergun, testlagun. The troop object before circle2 is the one this
		// entry picks, and the five after the ints are the slot's other troops. The amount beside
		// gold and txtGold is 100 here.
		ClickMenuOutTroop(hit,"menu_minigun8",
			click1,1,2,color,delay,active_slot8.transform.position.x,active_slot8.transform.position.y,
			minigun8,circle2,icon_ok8,1,0,0,0,0,0,shootice8,firegun8,rocketgun8,lasergun8,Testlagun8,
			hint_panel_minigun,hint_panel_firegun,hint_panel_shootice,ManagerOurTroops,
			menu_mainpanel8,active_slot8,Virtual8,gold,txtGold,100,true,false,false,false,false,false,
			1.8f,1.8f,1.4f,0.7f);

		// Firegun entry: selector at position two, amount 120, and its hint panels start with
		// hint_panel_firegun.
		ClickMenuOutTroop(hit,"menu_firegun8",
			click2,1,2,color,delay,active_slot8.transform.position.x,active_slot8.transform.position.y,
			firegun8,circle2,icon_ok8,0,1,0,0,0,0,shootice8,minigun8,rocketgun8,lasergun8,Testlagun8,
			hint_panel_firegun,hint_panel_minigun,hint_panel_shootice,ManagerOurTroops,
			menu_mainpanel8,active_slot8,Virtual8,gold,txtGold,120,false,true,false,false,false,false,
			1.8f,1.8f,1.4f,0.7f);

		// Icegun entry: y is raised 0.1 above the slot, the amount is 90, and the last two floats
		// are 1.3 and 0.65 instead of 1.4 and 0.7.
		ClickMenuOutTroop(hit,"menu_icegun8",click3,1,2,color,delay,active_slot8.transform.position.x,active_slot8.transform.position.y+0.1f,
			shootice8,circle2,icon_ok8,0,0,1,0,0,0,firegun8,minigun8,rocketgun8,lasergun8,Testlagun8,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel8,active_slot8,Virtual8,gold,txtGold,90,false,false,true,false,false,false,1.8f,1.8f,1.3f,0.65f);


		// Rocketgun entry: y is raised 0.1 and the amount is 80. Its first two floats, 2.4 and 2,
		// are the only unequal pair among the slot-8 entries.
		ClickMenuOutTroop(hit,"menu_rocketgun8",click6,1,2,color,delay,active_slot8.transform.position.x,active_slot8.transform.position.y+0.1f,
			rocketgun8,circle2,icon_ok8,0,0,0,1,0,0,firegun8,minigun8,shootice8,lasergun8,Testlagun8,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel8,active_slot8,Virtual8,gold,txtGold,80,false,false,false,true,false,false,2.4f,2f,1.4f,0.7f);

		// Lasergun entry: the largest y lift at +0.3, amount 135, and floats 2, 2, 1.6 and 0.8.
		ClickMenuOutTroop(hit,"menu_lasergun8",click7,1,2,color,delay,active_slot8.transform.position.x,active_slot8.transform.position.y+0.3f,
			lasergun8,circle2,icon_ok8,0,0,0,0,1,0,firegun8,minigun8,shootice8,rocketgun8,Testlagun8,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel8,active_slot8,Virtual8,gold,txtGold,135,false,false,false,false,true,false,2f,2f,1.6f,0.8f);


		// Testlagun entry: selector at position six, amount 110, and the same three hint panels as
		// the rocketgun and lasergun entries.
		ClickMenuOutTroop(hit,"menu_testlagun8",click8,1,2,color,delay,active_slot8.transform.position.x,active_slot8.transform.position.y,
			Testlagun8,circle2,icon_ok8,0,0,0,0,0,1,firegun8,minigun8,shootice8,rocketgun8,lasergun8,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel8,active_slot8,Virtual8,gold,txtGold,110,false,false,false,false,false,true,1.8f,1.8f,1.4f,0.7f);


		// A tap on virtual8 switches this slot to its upgrade menu. Each counter goes through a
		// helper that receives the menu and troop objects of all ten slots for one troop type, not
		// only slot 8's.
		if(hit.collider != null && hit.transform.tag == "virtual8"){
			click1 = CheckAllClickWhenClickVirtual (click1, 1, 0, menu_minigun1, menu_minigun2,
				menu_minigun3, menu_minigun4, menu_minigun5, menu_minigun6,
				menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10,
				minigun1, minigun2, minigun3, minigun4,
				minigun5, minigun6, minigun7, minigun8,
				minigun9, minigun10);
			click2 = CheckAllClickWhenClickVirtual (click2, 1, 0, menu_firegun1, menu_firegun2,
				menu_firegun3, menu_firegun4, menu_firegun5, menu_firegun6,
				menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10, 
				firegun1, firegun2, firegun3, firegun4, 
				firegun5, firegun6, firegun7, firegun8,
				firegun9, firegun10);
			click3 = CheckAllClickWhenClickVirtual (click3, 1, 0, menu_icegun1, menu_icegun2,
				menu_icegun3, menu_icegun4, menu_icegun5, menu_icegun6,
				menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10, 
				shootice1, shootice2, shootice3, shootice4,
				shootice5, shootice6, shootice7, shootice8,
				shootice9, shootice10);
			click6 = CheckAllClickWhenClickVirtual (click6, 1, 0, menu_rocketgun1, menu_rocketgun2,
				menu_rocketgun3, menu_rocketgun4, menu_rocketgun5, menu_rocketgun6,
				menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10, 
				rocketgun1, rocketgun2, rocketgun3, rocketgun4,
				rocketgun5, rocketgun6, rocketgun7, rocketgun8,
				rocketgun9, rocketgun10);
			click7 = CheckAllClickWhenClickVirtual (click7, 1, 0, menu_lasergun1, menu_lasergun2,
				menu_lasergun3, menu_lasergun4, menu_lasergun5, menu_lasergun6,
				menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10, 
				lasergun1, lasergun2, lasergun3, lasergun4, 
				lasergun5, lasergun6, lasergun7, lasergun8, 
				lasergun9, lasergun10);

			HideMenuUpgrades ();
			SetDisiableMenuPanel ();
			SetCircle ();

			// menu_upgrade8 goes to the slot's position at z -4, with 1.4 where the main panel
			// used 1.6.
			SetMenuMainPanels (0, 0,0,delay,1.4f,1.4f,0,active_slot8.transform.position.x,
				active_slot8.transform.position.y,-4,menu_upgrade8);

			// One check for each possible occupant: the six base troops with amounts 150, 170,
			// 140, 130, 200 and 160, then their lv2 forms with 210, 230, 200, 190, 260 and 220.
			// Each amount is paired with the menu_price object of the same number, and all twelve
			// calls share menu_upgrade8_chil and menu_upgrade8_dis. For example, a base lasergun
			// here is checked against 200 and a lasergun lv2 against 260. lv3 troops have no
			// check.
			CheckGoldWhenClickVirtualUpgrade (minigun8, menu_price_150,menu_upgrade8_chil,gold,150,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (firegun8, menu_price_170,menu_upgrade8_chil,gold,170,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (shootice8, menu_price_140,menu_upgrade8_chil,gold,140,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (rocketgun8, menu_price_130,menu_upgrade8_chil,gold,130,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (lasergun8, menu_price_200,menu_upgrade8_chil,gold,200,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (Testlagun8, menu_price_160,menu_upgrade8_chil,gold,160,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (minigun8lv2, menu_price_210,menu_upgrade8_chil,gold,210,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (firegun8lv2, menu_price_230,menu_upgrade8_chil,gold,230,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (icegun8lv2, menu_price_200,menu_upgrade8_chil,gold,200,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (rocketgun8lv2, menu_price_190,menu_upgrade8_chil,gold,190,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (lasergun8lv2, menu_price_260,menu_upgrade8_chil,gold,260,menu_upgrade8_dis);
			CheckGoldWhenClickVirtualUpgrade (testlagun8lv2, menu_price_220,menu_upgrade8_chil,gold,220,menu_upgrade8_dis);

		}

		// An upgrade takes two taps on menu_upgrade8, counted in the shared click_upgrade.
		if(hit.collider != null && hit.transform.tag == "menu_upgrade8"){
			click_upgrade += 1;
			// First tap: shows icon_ok_upgrade over the tapped entry, with z forced to 0.
			if(click_upgrade == 1){
				icon_ok_upgrade.SetActive (true);
				icon_ok_upgrade.transform.position = new Vector3 (hit.transform.position.x, hit.transform.position.y, 0);
			}
			// Second tap: Click2Upgrade receives every level of all six troop types for this slot,
			// plus the six base amounts 150, 170, 140, 130, 200 and 160 with their price objects.
			// The lv2 amounts used above are not passed. Nothing in this method resets
			// click_upgrade, so values above 2 match neither branch here.
			if(click_upgrade == 2){
				Click2Upgrade (minigun8, minigun8lv2, minigun8lv3,
					firegun8, firegun8lv2, firegun8lv3, 
					shootice8, icegun8lv2, icegun8lv3,
					rocketgun8, rocketgun8lv2, rocketgun8lv3, 
					lasergun8, lasergun8lv2, lasergun8lv3, 
					Testlagun8, testlagun8lv2, testlagun8lv3,
					gold,txtGold, 150, 170, 140, 130, 200, 160,
					active_slot8, menu_upgrade8, icon_ok_upgrade,
					menu_price_150, menu_price_170, menu_price_140,
					menu_price_130, menu_price_200, menu_price_160);
			}

		}

		// Runs on every call. It passes the lock tag, the six troop tag strings for slot 8 and
		// menu_upgrade8.
		SetAllObjDisiable (hit, "menu_lock8", "minigun8", "firegun8", "shootice8", "rocketgun8","lasergun8"
			,"testlagun8" ,menu_upgrade8);

		// Also runs on every call, with the tag menu_sell8. After the slot's objects, gold and
		// txtGold come six amounts (85, 105, 75, 65, 135, 95) in the same troop order as the buy
		// entries. Each is 15 below the matching buy amount except lasergun, which is 135 in both.
		// The isActive flags are passed by value, so the helper cannot change those fields through
		// these arguments.
		ClickSells (hit, "menu_sell8", minigun8, minigun8lv2, minigun8lv3, firegun8, firegun8lv2, firegun8lv3, 
			shootice8, icegun8lv2, icegun8lv3,
			rocketgun8, rocketgun8lv2, rocketgun8lv3, 
			lasergun8, lasergun8lv2, lasergun8lv3, Testlagun8, testlagun8lv2, testlagun8lv3, 
			active_slot8, menu_upgrade8, Virtual8, circle2,
			gold, txtGold,85,105,75,65,135,95,
			isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);
		
	}


	/// <summary>
	/// Same sequence as ActiveSlot8, for slot 9 with index 8 and the slot-9 objects. Here
	/// worldPoint is a Vector2, and it is likewise not read.
	/// </summary>
	void ActiveSlot9(Vector2 worldPoint , RaycastHit2D hit){
		if(hit.collider != null && hit.transform.tag == "Active_Slot9"){
			audio_click[0].Play ();
			CheckIndexActiveManiMenuPanel (8);
			SetMenuMainPanels (0, 0,0,delay,1.6f,1.6f,0,
				hit.transform.position.x,hit.transform.position.y,-4,menu_mainpanel9);
			SetCircle ();
			SetDoScaleMenuUpgrade ();
			SetHintPanelDisiable ();

			// These are the same counters slot 8 reassigns, now passed slot index 8.
			click1 = CheckClickDisiableAllOutTroops (click1, 1, 8, 0, listMinigun, listIconOk);
			click2 = CheckClickDisiableAllOutTroops (click2, 1, 8, 0, listFiregun, listIconOk);
			click3 = CheckClickDisiableAllOutTroops (click3, 1, 8, 0, listIcegun, listIconOk);
			click6 = CheckClickDisiableAllOutTroops (click6, 1, 8, 0, listRocketgun, listIconOk);
			click7 = CheckClickDisiableAllOutTroops (click7, 1, 8, 0, listLasergun, listIconOk);
			click8 = CheckClickDisiableAllOutTroops (click8, 1, 8, 0, listTestlagun, listIconOk);

		}

		ClickMenuOutTroop(hit,"menu_minigun9",
			click1,1,2,color,delay,active_slot9.transform.position.x,active_slot9.transform.position.y,
			minigun9,circle2,icon_ok9,1,0,0,0,0,0,shootice9,firegun9,rocketgun9,lasergun9,Testlagun9,
			hint_panel_minigun,hint_panel_firegun,hint_panel_shootice,ManagerOurTroops,
			menu_mainpanel9,active_slot9,Virtual9,gold,txtGold,100,true,false,false,false,false,false,
			1.8f,1.8f,1.4f,0.7f);

		ClickMenuOutTroop(hit,"menu_firegun9",
			click2,1,2,color,delay,active_slot9.transform.position.x,active_slot9.transform.position.y,
			firegun9,circle2,icon_ok9,0,1,0,0,0,0,shootice9,minigun9,rocketgun9,lasergun9,Testlagun9,
			hint_panel_firegun,hint_panel_minigun,hint_panel_shootice,ManagerOurTroops,
			menu_mainpanel9,active_slot9,Virtual9,gold,txtGold,120,false,true,false,false,false,false,
			1.8f,1.8f,1.4f,0.7f);

		// Icegun entry for slot 9, with the same 0.1 lift, amount 90 and floats 1.3 and 0.65 as
		// slot 8.
		ClickMenuOutTroop(hit,"menu_icegun9",
			click3,1,2,color,delay,active_slot9.transform.position.x,active_slot9.transform.position.y+0.1f,
			shootice9,circle2,icon_ok9,0,0,1,0,0,0,firegun9,minigun9,rocketgun9,lasergun9,Testlagun9,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel9,active_slot9,Virtual9,gold,txtGold,90,false,false,true,false,false,false,
			1.8f,1.8f,1.3f,0.65f);

		ClickMenuOutTroop(hit,"menu_rocketgun9",
			click6,1,2,color,delay,active_slot9.transform.position.x,active_slot9.transform.position.y+0.1f,
			rocketgun9,circle2,icon_ok9,0,0,0,1,0,0,firegun9,minigun9,shootice9,lasergun9,Testlagun9,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel9,active_slot9,Virtual9,gold,txtGold,80,false,false,false,true,false,false,
			2.4f,2f,1.4f,0.7f);

		ClickMenuOutTroop(hit,"menu_lasergun9",
			click7,1,2,color,delay,active_slot9.transform.position.x,active_slot9.transform.position.y+0.3f,
			lasergun9,circle2,icon_ok9,0,0,0,0,1,0,firegun9,minigun9,shootice9,rocketgun9,Testlagun9,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel9,active_slot9,Virtual9,gold,txtGold,135,false,false,false,false,true,false,
			2f,2f,1.6f,0.8f);

		// Unlike slot 8, the testlagun entry here passes 2 and 2 as its first two floats instead
		// of 1.8.
		ClickMenuOutTroop(hit,"menu_testlagun9",
			click8,1,2,color,delay,active_slot9.transform.position.x,active_slot9.transform.position.y,
			Testlagun9,circle2,icon_ok9,0,0,0,0,0,1,firegun9,minigun9,shootice9,rocketgun9,lasergun9,
			hint_panel_shootice,hint_panel_minigun,hint_panel_firegun,ManagerOurTroops,
			menu_mainpanel9,active_slot9,Virtual9,gold,txtGold,110,false,false,false,false,false,true,
			2f,2f,1.4f,0.7f);


		// Opens slot 9's upgrade menu the same way as virtual8, with slot-9 panels and the same
		// twelve amounts.
		if(hit.collider != null && hit.transform.tag == "virtual9"){
			click1 = CheckAllClickWhenClickVirtual (click1, 1, 0, menu_minigun1, menu_minigun2,
				menu_minigun3, menu_minigun4, menu_minigun5, menu_minigun6,
				menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10,
				minigun1, minigun2, minigun3, minigun4,
				minigun5, minigun6, minigun7, minigun8,
				minigun9, minigun10);
			click2 = CheckAllClickWhenClickVirtual (click2, 1, 0, menu_firegun1, menu_firegun2,
				menu_firegun3, menu_firegun4, menu_firegun5, menu_firegun6,
				menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10, 
				firegun1, firegun2, firegun3, firegun4, 
				firegun5, firegun6, firegun7, firegun8,
				firegun9, firegun10);
			click3 = CheckAllClickWhenClickVirtual (click3, 1, 0, menu_icegun1, menu_icegun2,
				menu_icegun3, menu_icegun4, menu_icegun5, menu_icegun6,
				menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10, 
				shootice1, shootice2, shootice3, shootice4,
				shootice5, shootice6, shootice7, shootice8,
				shootice9, shootice10);
			click6 = CheckAllClickWhenClickVirtual (click6, 1, 0, menu_rocketgun1, menu_rocketgun2,
				menu_rocketgun3, menu_rocketgun4, menu_rocketgun5, menu_rocketgun6,
				menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10, 
				rocketgun1, rocketgun2, rocketgun3, rocketgun4,
				rocketgun5, rocketgun6, rocketgun7, rocketgun8,
				rocketgun9, rocketgun10);
			click7 = CheckAllClickWhenClickVirtual (click7, 1, 0, menu_lasergun1, menu_lasergun2,
				menu_lasergun3, menu_lasergun4, menu_lasergun5, menu_lasergun6,
				menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10, 
				lasergun1, lasergun2, lasergun3, lasergun4, 
				lasergun5, lasergun6, lasergun7, lasergun8, 
				lasergun9, lasergun10);

			HideMenuUpgrades ();
			SetDisiableMenuPanel ();
			SetCircle ();

			SetMenuMainPanels (0, 0,0,delay,1.4f,1.4f,0,active_slot9.transform.position.x,
				active_slot9.transform.position.y,-4,menu_upgrade9);

			// Same amounts and pairing as for slot 8, but checked against menu_upgrade9_chil and
			// menu_upgrade9_dis.
			CheckGoldWhenClickVirtualUpgrade (minigun9, menu_price_150,menu_upgrade9_chil,gold,150,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (firegun9, menu_price_170,menu_upgrade9_chil,gold,170,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (shootice9, menu_price_140,menu_upgrade9_chil,gold,140,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (rocketgun9, menu_price_130,menu_upgrade9_chil,gold,130,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (lasergun9, menu_price_200,menu_upgrade9_chil,gold,200,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (Testlagun9, menu_price_160,menu_upgrade9_chil,gold,160,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (minigun9lv2, menu_price_210,menu_upgrade9_chil,gold,210,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (firegun9lv2, menu_price_230,menu_upgrade9_chil,gold,230,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (icegun9lv2, menu_price_200,menu_upgrade9_chil,gold,200,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (rocketgun9lv2, menu_price_190,menu_upgrade9_chil,gold,190,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (lasergun9lv2, menu_price_260,menu_upgrade9_chil,gold,260,menu_upgrade9_dis);
			CheckGoldWhenClickVirtualUpgrade (testlagun9lv2, menu_price_220,menu_upgrade9_chil,gold,220,menu_upgrade9_dis);

		}


		// click_upgrade is the same field that slot 8 increments, so both slots add to one count.
		if(hit.collider != null && hit.transform.tag == "menu_upgrade9"){
			click_upgrade += 1;
			if(click_upgrade == 1){
				icon_ok_upgrade.SetActive (true);
				icon_ok_upgrade.transform.position = new Vector3 (hit.transform.position.x, hit.transform.position.y, 0);
			}
			if(click_upgrade == 2){
				Click2Upgrade (minigun9, minigun9lv2, minigun9lv3,
					firegun9, firegun9lv2, firegun9lv3, 
					shootice9, icegun9lv2, icegun9lv3,
					rocketgun9, rocketgun9lv2, rocketgun9lv3, 
					lasergun9, lasergun9lv2, lasergun9lv3, 
					Testlagun9, testlagun9lv2, testlagun9lv3,
					gold,txtGold, 150, 170, 140, 130, 200, 160,
					active_slot9, menu_upgrade9, icon_ok_upgrade,
					menu_price_150, menu_price_170, menu_price_140,
					menu_price_130, menu_price_200, menu_price_160);
			}

		}


		SetAllObjDisiable (hit, "menu_lock9", "minigun9", "firegun9", "ShotIce9", "rocketgun9",
			"lasergun9" ,"testlagun9" ,menu_upgrade9);


		// The sell amounts match slot 8's, with circle2 again passed as the slot's circle object.
		ClickSells (hit, "menu_sell9", minigun9, minigun9lv2, minigun9lv3, firegun9, firegun9lv2, firegun9lv3, 
			shootice9, icegun9lv2, icegun9lv3,
			rocketgun9, rocketgun9lv2, rocketgun9lv3, 
			lasergun9, lasergun9lv2, lasergun9lv3, Testlagun9, testlagun9lv2, testlagun9lv3, 
			active_slot9, menu_upgrade9, Virtual9, circle2,
			gold, txtGold,85,105,75,65,135,95,
			isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);

	}

}
