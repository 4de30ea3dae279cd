/*
 * Handles a single tap on tower slots 4 and 5, given the 2D raycast hit. Each method compares the
 * hit object's tag against that slot's tags and sends the matching work to shared helpers in this
 * partial class. The guarded blocks are skipped when the collider is null. ClickMenuOutTroop,
 * SetAllObjDisiable and ClickSells run on every call and are given the hit plus the tag they
 * should react to. The troop counters click1 to click8 and click_upgrade are class-level state
 * shared by every slot, so values written back here affect what the next tap on any slot sees. The
 * two methods follow the same sequence and differ only in slot index, tags and slot-specific
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class ManagerActiveSlotMap2 : MonoBehaviour
{
    /// <summary>
    /// worldPoint is never read in this method; every branch depends only on hit and its tag.
    /// </summary>
    void ActiveSlot4(Vector2 worldPoint, RaycastHit2D hit)
    {
        // Tapping the empty slot opens its build menu. It plays the first click sound, opens main
        // panel 4 at the slot and passes every troop counter through the disable helper before any
        // troop item can be chosen.
        if (hit.collider != null && hit.transform.tag == "Active_Slot4")
        {
			audio_click[0].Play();
            // The index passed is one less than the slot number: 3 here for slot 4, and 4 in
            // ActiveSlot5.
            CheckIndexActiveManiMenuPanel(3);
            // The panel is placed at the tapped object's x and y with z -4f, and the scale pair
            // passed is 1.6f. The upgrade menu further down passes 1.4f instead.
            SetMenuMainPanels(0f, 0f, 0f, delay, 1.6f, 1.6f, 0f, hit.transform.position.x, hit.transform.position.y, -4f, menu_mainpanel4);
            SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();

            // Each troop type's counter goes to the same helper along with slot index 3, that
            // troop's list and the shared listIconOk. The returned value overwrites the field, so
            // later taps start from whatever the helper gives back.
            click1 = CheckClickDisiableAllOutTroops(click1, 1, 3, 0, listMinigun, listIconOk);
            click2 = CheckClickDisiableAllOutTroops(click2, 1, 3, 0, listFiregun, listIconOk);
            click3 = CheckClickDisiableAllOutTroops(click3, 1, 3, 0, listIcegun, listIconOk);
            click6 = CheckClickDisiableAllOutTroops(click6, 1, 3, 0, listRocketgun, listIconOk);
            click7 = CheckClickDisiableAllOutTroops(click7, 1, 3, 0, listLasergun, listIconOk);
            click8 = CheckClickDisiableAllOutTroops(click8, 1, 3, 0, listTestlagun, listIconOk);
        }

		// This runs even when the slot itself was not tapped, because the helper gets the hit and
		// the tag "menu_minigun4" to compare. The six 1/0 ints and the six bools hold a single 1
		// and a single true at this troop's position, in the order minigun, firegun, icegun,
		// rocketgun, lasergun, testlagun. 100 is the gold amount passed for this troop.
		ClickMenuOutTroop (hit, "menu_minigun4", click1, 1, 2, color, delay,
						active_slot4.transform.position.x, active_slot4.transform.position.y,
						minigun4, circle2, icon_ok4,
						1, 0, 0, 0, 0, 0,
						shootice4, firegun4,rocketgun4,lasergun4,Testlagun4,
						hint_panel_minigun, hint_panel_firegun, hint_panel_shootice,
						ManagerOurTroops, menu_mainpanel4, active_slot4, Virtual4,
						gold, txtGold, 100,
						true, false, false, false, false, false,
						1.8f, 1.8f, 1.4f, 0.7f);

		// The troop objects after icon_ok4 list the five other troops with the chosen one left
		// out. Here the hint panels put firegun's first, and the amount passed is 120.
		ClickMenuOutTroop (hit, "menu_firegun4", click2, 1, 2, color, delay,
						active_slot4.transform.position.x, active_slot4.transform.position.y,
						firegun4, circle2, icon_ok4,
						0, 1, 0, 0, 0, 0,
						shootice4, minigun4,rocketgun4,lasergun4,Testlagun4,
						hint_panel_firegun, hint_panel_minigun, hint_panel_shootice,
						ManagerOurTroops, menu_mainpanel4, active_slot4, Virtual4,
						gold, txtGold, 120,
						false, true, false, false, false, false,
						1.8f, 1.8f, 1.4f, 0.7f);

		// The icegun entry uses the shootice4 object and raises y by 0.1f. Its last two numbers
		// are 1.3f and 0.65f, where the minigun and firegun entries pass 1.4f and 0.7f. The amount
		// passed is 90.
		ClickMenuOutTroop (hit, "menu_icegun4", click3, 1, 2, color, delay,
						active_slot4.transform.position.x, active_slot4.transform.position.y+0.1f,
						shootice4, circle2, icon_ok4,
						0, 0, 1, 0, 0, 0,
						firegun4, minigun4,rocketgun4,lasergun4,Testlagun4,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel4, active_slot4, Virtual4,
						gold, txtGold, 90,
						false, false, true, false, false, false,
						1.8f, 1.8f, 1.3f, 0.65f);

		// The rocketgun entry also adds 0.1f to y and is the only one here whose first scale value
		// is 2.4f. The amount passed is 80.
		ClickMenuOutTroop (hit, "menu_rocketgun4", click6, 1, 2, color, delay,
						active_slot4.transform.position.x, active_slot4.transform.position.y+0.1f,
						rocketgun4, circle2, icon_ok4,
						0, 0, 0, 1, 0, 0,
						firegun4, minigun4, shootice4, lasergun4, Testlagun4,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel4, active_slot4, Virtual4, 
						gold, txtGold, 80,
						false, false, false, true, false, false,
						2.4f, 2f, 1.4f, 0.7f);

		// The lasergun entry lifts y by 0.3f, the largest offset in this group, and passes 2f, 2f,
		// 1.6f, 0.8f. At 135 its amount is the highest of the six.
		ClickMenuOutTroop (hit, "menu_lasergun4", click7, 1, 2, color, delay,
						active_slot4.transform.position.x, active_slot4.transform.position.y+0.3f,
						lasergun4, circle2, icon_ok4,
						0, 0, 0, 0, 1, 0,
						firegun4, minigun4, shootice4, rocketgun4, Testlagun4,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel4, active_slot4, Virtual4, 
						gold, txtGold, 135,
						false, false, false, false, true, false,
						2f, 2f, 1.6f, 0.8f);

		// The testlagun entry is placed at the slot's plain y with 2f, 2f, 1.4f, 0.7f, and the
		// amount passed is 110.
		ClickMenuOutTroop (hit, "menu_testlagun4", click8, 1, 2, color, delay,
						active_slot4.transform.position.x, active_slot4.transform.position.y,
						Testlagun4, circle2, icon_ok4,
						0, 0, 0, 0, 0, 1,
						firegun4, minigun4, shootice4, rocketgun4, lasergun4,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel4, active_slot4, Virtual4, 
						gold, txtGold, 110,
						false, false, false, false, false, true,
						2f, 2f, 1.4f, 0.7f);

        // Tapping the virtual object of an occupied slot 4 opens the upgrade menu. Five counters
        // are first passed through CheckAllClickWhenClickVirtual together with the menu item and
        // troop object of all ten slots, and each result is written back.
        if (hit.collider != null && hit.transform.tag == "virtual4")
        {
            click1 = CheckAllClickWhenClickVirtual(click1, 1, 0,
				menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4, menu_minigun5,
				menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10,
				minigun1, minigun2, minigun3, minigun4, minigun5,
				minigun6, minigun7, minigun8, minigun9, minigun10);

            click2 = CheckAllClickWhenClickVirtual(click2, 1, 0,
				menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, menu_firegun5,
				menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10,
				firegun1, firegun2, firegun3, firegun4, firegun5,
				firegun6, firegun7, firegun8, firegun9, firegun10);

            click3 = CheckAllClickWhenClickVirtual(click3, 1, 0,
				menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4, menu_icegun5,
				menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10,
				shootice1, shootice2, shootice3, shootice4, shootice5,
				shootice6, shootice7, shootice8, shootice9, shootice10);

            click6 = CheckAllClickWhenClickVirtual(click6, 1, 0,
				menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, menu_rocketgun4, menu_rocketgun5,
				menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10,
				rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5,rocketgun6, 
				rocketgun7, rocketgun8, rocketgun9, rocketgun10);

            click7 = CheckAllClickWhenClickVirtual(click7, 1, 0,
				menu_lasergun1, menu_lasergun2, menu_lasergun3, menu_lasergun4, menu_lasergun5,
				menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10,
				lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7,
				lasergun8, lasergun9, lasergun10);

            // Other upgrade menus are hidden and the main panel disabled before menu_upgrade4 is
            // placed. It goes at the slot's own x and y rather than the hit position, and uses the
            // 1.4f scale pair.
            HideMenuUpgrades();
            SetDisiableMenuPanel();
            SetCircle();
            SetMenuMainPanels(0f, 0f, 0f, delay, 1.4f, 1.4f, 0f, active_slot4.transform.position.x,
                active_slot4.transform.position.y, -4f, menu_upgrade4);

            // There is one call per troop that could be standing on slot 4, each with its upgrade
            // price. The gold figure always equals the number in the menu_price object's name, for
            // example minigun4 with 150 and lasergun4 with 200. Every call receives the same
            // menu_upgrade4_chil and menu_upgrade4_dis.
            CheckGoldWhenClickVirtualUpgrade(minigun4, menu_price_150, menu_upgrade4_chil, gold, 150, menu_upgrade4_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun4, menu_price_170, menu_upgrade4_chil, gold, 170, menu_upgrade4_dis);
            CheckGoldWhenClickVirtualUpgrade(shootice4, menu_price_140, menu_upgrade4_chil, gold, 140, menu_upgrade4_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun4, menu_price_130, menu_upgrade4_chil, gold, 130, menu_upgrade4_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun4, menu_price_200, menu_upgrade4_chil, gold, 200, menu_upgrade4_dis);
            CheckGoldWhenClickVirtualUpgrade(Testlagun4, menu_price_160, menu_upgrade4_chil, gold, 160, menu_upgrade4_dis);

            //troop lv2
            CheckGoldWhenClickVirtualUpgrade(minigun4lv2, menu_price_210, menu_upgrade4_chil, gold, 210, menu_upgrade4_dis);
			// Together with the minigun line above, each level-2 troop passes a price exactly 60
			// above its level-1 one. For example, firegun goes from 170 to 230 and rocketgun from
			// 130 to 190.
			CheckGoldWhenClickVirtualUpgrade(firegun4lv2, menu_price_230, menu_upgrade4_chil, gold, 230, menu_upgrade4_dis);
            CheckGoldWhenClickVirtualUpgrade(icegun4lv2, menu_price_200, menu_upgrade4_chil, gold, 200, menu_upgrade4_dis);
			CheckGoldWhenClickVirtualUpgrade(rocketgun4lv2, menu_price_190, menu_upgrade4_chil, gold, 190, menu_upgrade4_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun4lv2, menu_price_260, menu_upgrade4_chil, gold, 260, menu_upgrade4_dis);
			CheckGoldWhenClickVirtualUpgrade(testlagun4lv2, menu_price_220, menu_upgrade4_chil, gold, 220, menu_upgrade4_dis);

        }

        // The upgrade item needs two taps to confirm. The first tap raises click_upgrade to 1 and
        // puts icon_ok_upgrade on the tapped item at z 0. The second tap, at value 2, performs the
        // upgrade. Any value above 2 matches neither branch here.
        if (hit.collider != null && hit.transform.tag == "menu_upgrade4")
        {
            click_upgrade++;
            if (click_upgrade == 1)
            {
                icon_ok_upgrade.SetActive(true);
                icon_ok_upgrade.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, 0f);
            }

            //upgrade level 2
            if (click_upgrade == 2)
            {
				// All three levels of all six troops on slot 4 are handed over, together with the
				// level-1 prices 150, 170, 140, 130, 200 and 160 in troop order. The six
				// menu_price objects at the end follow the same order.
				Click2Upgrade (minigun4, minigun4lv2, minigun4lv3,
								firegun4, firegun4lv2, firegun4lv3,
								shootice4, icegun4lv2, icegun4lv3,
								rocketgun4, rocketgun4lv2, rocketgun4lv3,
								lasergun4, lasergun4lv2, lasergun4lv3,
								Testlagun4, testlagun4lv2, testlagun4lv3,
								 gold, txtGold, 150,170,140,130,200,160,
								active_slot4, menu_upgrade4, icon_ok_upgrade,
								menu_price_150, menu_price_170,	menu_price_140,	menu_price_130, menu_price_200,menu_price_160);
			}
        }

        // This also runs on every call, receiving the lock tag and the six troop-object tags for
        // slot 4. The icegun tag here is "ShotIce4", not the icegun4 naming used for the objects.
        SetAllObjDisiable(hit,"menu_lock4", "minigun4", "firegun4", "ShotIce4", "rocketgun4", "lasergun4", "testlagun4", menu_upgrade4);

		// Selling receives every troop level, the slot objects and six sell amounts in troop
		// order. For example, a minigun placed for 100 gives 85 and a firegun placed for 120 gives
		// 105. The six isActive flags go last, in the same order.
		ClickSells (hit, "menu_sell4",
					minigun4, minigun4lv2, minigun4lv3,
					firegun4, firegun4lv2, firegun4lv3,
					shootice4, icegun4lv2, icegun4lv3,
					rocketgun4, rocketgun4lv2, rocketgun4lv3,
					lasergun4, lasergun4lv2, lasergun4lv3,
					Testlagun4, testlagun4lv2, testlagun4lv3,
					active_slot4, menu_upgrade4, Virtual4, circle2,
					gold, txtGold, 85, 105, 75, 65, 135, 95,
					isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);
    }

    /// <summary>
    /// Handles slot 5 with the same sequence as ActiveSlot4, using slot-5 tags and objects, index
    /// 4, and the same circle2, prices and sell amounts. worldPoint is again never read.
    /// </summary>
    void ActiveSlot5(Vector2 worldPoint, RaycastHit2D hit)
    {
        if (hit.collider != null && hit.transform.tag == "Active_Slot5")
        {
			audio_click[0].Play();
            // Index 4 identifies slot 5, following the same one-less rule as slot 4.
            CheckIndexActiveManiMenuPanel(4);
            SetMenuMainPanels(0f, 0f, 0f, delay, 1.6f, 1.6f, 0f, hit.transform.position.x, hit.transform.position.y, -4f, menu_mainpanel5);
            SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();

            // This is the same counter pass as for slot 4, with slot index 4. Each helper result
            // is written back into the shared field.
            click1 = CheckClickDisiableAllOutTroops(click1, 1, 4, 0, listMinigun, listIconOk);
            click2 = CheckClickDisiableAllOutTroops(click2, 1, 4, 0, listFiregun, listIconOk);
            click3 = CheckClickDisiableAllOutTroops(click3, 1, 4, 0, listIcegun, listIconOk);
            click6 = CheckClickDisiableAllOutTroops(click6, 1, 4, 0, listRocketgun, listIconOk);
            click7 = CheckClickDisiableAllOutTroops(click7, 1, 4, 0, listLasergun, listIconOk);
            click8 = CheckClickDisiableAllOutTroops(click8, 1, 4, 0, listTestlagun, listIconOk);
        }
		// As with slot 4, these placement checks run on every call, whatever was tapped. Each one
		// only matches its own "menu_..._5" tag and places that troop at active_slot5.
		ClickMenuOutTroop (hit, "menu_minigun5", click1, 1, 2, color, delay,
						active_slot5.transform.position.x, active_slot5.transform.position.y,
						minigun5, circle2, icon_ok5,
						1, 0, 0, 0, 0, 0,
						shootice5, firegun5, rocketgun5, lasergun5, Testlagun5,
						hint_panel_minigun, hint_panel_firegun, hint_panel_shootice,
						ManagerOurTroops, menu_mainpanel5, active_slot5, Virtual5, 
						gold, txtGold, 100,
						true, false, false, false, false, false,
						1.8f, 1.8f, 1.4f, 0.7f);

		ClickMenuOutTroop (hit, "menu_firegun5", click2, 1, 2, color, delay,
						active_slot5.transform.position.x, active_slot5.transform.position.y,
						firegun5, circle2, icon_ok5,
						0, 1, 0, 0, 0, 0,
						shootice5, minigun5, rocketgun5, lasergun5, Testlagun5,
						hint_panel_firegun, hint_panel_minigun, hint_panel_shootice,
						ManagerOurTroops, menu_mainpanel5, active_slot5, Virtual5, 
						gold, txtGold, 120,
						false, true, false, false, false, false,
						1.8f, 1.8f, 1.4f, 0.7f);

		// Here the icegun entry's last two numbers are 1.4f and 0.7f, while slot 4's icegun entry
		// passes 1.3f and 0.65f. The 0.1f y offset and the amount of 90 are unchanged.
		ClickMenuOutTroop (hit, "menu_icegun5", click3, 1, 2, color, delay,
						active_slot5.transform.position.x, active_slot5.transform.position.y+0.1f,
						shootice5, circle2, icon_ok5,
						0, 0, 1, 0, 0, 0,
						firegun5, minigun5, rocketgun5, lasergun5, Testlagun5,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel5, active_slot5, Virtual5, 
						gold, txtGold, 90,
						false, false, true, false, false, false,
						1.8f, 1.8f, 1.4f, 0.7f);

		// The rocketgun entry again adds 0.1f to y and passes 2.4f, 2f, 1.4f, 0.7f, with an amount
		// of 80.
		ClickMenuOutTroop (hit, "menu_rocketgun5", click6, 1, 2, color, delay,
						active_slot5.transform.position.x, active_slot5.transform.position.y+0.1f,
						rocketgun5, circle2, icon_ok5,
						0, 0, 0, 1, 0, 0,
						firegun5, minigun5, shootice5, lasergun5, Testlagun5,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel5, active_slot5, Virtual5, 
						gold, txtGold, 80,
						false, false, false, true, false, false,
						2.4f, 2f, 1.4f, 0.7f);

		// The lasergun entry keeps the 0.3f y offset and the 135 amount used for slot 4.
		ClickMenuOutTroop (hit, "menu_lasergun5", click7, 1, 2, color, delay,
						active_slot5.transform.position.x, active_slot5.transform.position.y+0.3f,
						lasergun5, circle2, icon_ok5,
						0, 0, 0, 0, 1, 0,
						firegun5, minigun5, shootice5, rocketgun5, Testlagun5,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel5, active_slot5, Virtual5, 
						gold, txtGold, 135,
						false, false, false, false, true, false,
						2f, 2f, 1.6f, 0.8f);

		ClickMenuOutTroop (hit, "menu_testlagun5", click8, 1, 2, color, delay,
						active_slot5.transform.position.x, active_slot5.transform.position.y,
						Testlagun5, circle2, icon_ok5,
						0, 0, 0, 0, 0, 1,
						firegun5, minigun5, shootice5, rocketgun5, lasergun5,
						hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
						ManagerOurTroops, menu_mainpanel5, active_slot5, Virtual5, 
						gold, txtGold, 110,
						false, false, false, false, false, true,
						2f, 2f, 1.4f, 0.7f);

        // Tapping virtual5 repeats the slot-4 upgrade-menu sequence. It passes the counters
        // through the same all-slot helper, hides other menus, then opens menu_upgrade5 at the
        // slot.
        if (hit.collider != null && hit.transform.tag == "virtual5")
        {
            click1 = CheckAllClickWhenClickVirtual(click1, 1, 0,
				menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4, menu_minigun5,
				menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10,
				minigun1, minigun2, minigun3, minigun4, minigun5,
				minigun6, minigun7, minigun8, minigun9, minigun10);

            click2 = CheckAllClickWhenClickVirtual(click2, 1, 0,
				menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, menu_firegun5,
				menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10,
				firegun1, firegun2, firegun3, firegun4, firegun5,
				firegun6, firegun7, firegun8, firegun9, firegun10);

            click3 = CheckAllClickWhenClickVirtual(click3, 1, 0,
				menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4, menu_icegun5,
				menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10,
				shootice1, shootice2, shootice3, shootice4, shootice5,
				shootice6, shootice7, shootice8, shootice9, shootice10);

            click6 = CheckAllClickWhenClickVirtual(click6, 1, 0,
				menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, menu_rocketgun4, menu_rocketgun5,
				menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10,
				rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5,rocketgun6, 
				rocketgun7, rocketgun8, rocketgun9, rocketgun10);

            click7 = CheckAllClickWhenClickVirtual(click7, 1, 0,
				menu_lasergun1, menu_lasergun2, menu_lasergun3, menu_lasergun4, menu_lasergun5,
				menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10,
				lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7,
				lasergun8, lasergun9, lasergun10);

            HideMenuUpgrades();
            SetDisiableMenuPanel();
            SetCircle();
            SetMenuMainPanels(0f, 0f, 0f, delay, 1.4f, 1.4f, 0f, active_slot5.transform.position.x,
                active_slot5.transform.position.y, -4f, menu_upgrade5);

            // The level-1 upgrade prices are identical to slot 4's, and each call shares
            // menu_upgrade5_chil and menu_upgrade5_dis.
            CheckGoldWhenClickVirtualUpgrade( minigun5, menu_price_150, menu_upgrade5_chil, gold, 150, menu_upgrade5_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun5, menu_price_170, menu_upgrade5_chil, gold, 170, menu_upgrade5_dis);
            CheckGoldWhenClickVirtualUpgrade(shootice5, menu_price_140, menu_upgrade5_chil, gold, 140, menu_upgrade5_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun5, menu_price_130, menu_upgrade5_chil, gold, 130, menu_upgrade5_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun5, menu_price_200, menu_upgrade5_chil, gold, 200, menu_upgrade5_dis);
            CheckGoldWhenClickVirtualUpgrade(Testlagun5, menu_price_160, menu_upgrade5_chil, gold, 160, menu_upgrade5_dis);

            //Level2
            CheckGoldWhenClickVirtualUpgrade(minigun5lv2, menu_price_210, menu_upgrade5_chil, gold, 210, menu_upgrade5_dis);
			// Level-2 prices again sit 60 above level 1. For example, testlagun goes from 160 to
			// 220.
			CheckGoldWhenClickVirtualUpgrade(firegun5lv2, menu_price_230, menu_upgrade5_chil, gold, 230, menu_upgrade5_dis);
            CheckGoldWhenClickVirtualUpgrade(icegun5lv2, menu_price_200, menu_upgrade5_chil, gold, 200, menu_upgrade5_dis);
			CheckGoldWhenClickVirtualUpgrade(rocketgun5lv2, menu_price_190, menu_upgrade5_chil, gold, 190, menu_upgrade5_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun5lv2, menu_price_260, menu_upgrade5_chil, gold, 260, menu_upgrade5_dis);
			CheckGoldWhenClickVirtualUpgrade(testlagun5lv2, menu_price_220, menu_upgrade5_chil, gold, 220, menu_upgrade5_dis);
        }

        // This uses the same two-tap confirm as slot 4 and the same shared click_upgrade field and
        // icon_ok_upgrade object. A first tap on one slot's upgrade item followed by a tap on
        // another slot's item therefore reaches 2.
        if (hit.collider != null && hit.transform.tag == "menu_upgrade5")
        {
            click_upgrade++;
            if (click_upgrade == 1)
            {
                icon_ok_upgrade.SetActive(true);
                icon_ok_upgrade.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, 0f);
            }

            //upgrade level 2
            if (click_upgrade == 2)
            {
				// This performs the slot-5 upgrade with the same level-1 price order and
				// menu_price objects as slot 4.
				Click2Upgrade (minigun5, minigun5lv2, minigun5lv3,
								firegun5, firegun5lv2, firegun5lv3,
								shootice5, icegun5lv2, icegun5lv3,
								rocketgun5, rocketgun5lv2, rocketgun5lv3,
								lasergun5, lasergun5lv2, lasergun5lv3,
								Testlagun5, testlagun5lv2, testlagun5lv3,
								gold, txtGold, 150,170,140,130,200,160, 
								active_slot5, menu_upgrade5, icon_ok_upgrade,
								menu_price_150, menu_price_170,	menu_price_140,	menu_price_130, menu_price_200,menu_price_160);
			}
        }

        // "ShotIce5" is the icegun tag for this slot, and menu_upgrade5 is passed in the same
        // position as menu_upgrade4 was for slot 4.
        SetAllObjDisiable(hit,"menu_lock5", "minigun5", "firegun5", "ShotIce5", "rocketgun5", "lasergun5", "testlagun5", menu_upgrade5);

		// The sell amounts, 85, 105, 75, 65, 135 and 95, and the flag order match slot 4. Only the
		// slot-5 objects and the "menu_sell5" tag differ.
		ClickSells (hit, "menu_sell5",
					minigun5, minigun5lv2, minigun5lv3,
					firegun5, firegun5lv2, firegun5lv3,
					shootice5, icegun5lv2, icegun5lv3,
					rocketgun5, rocketgun5lv2, rocketgun5lv3,
					lasergun5, lasergun5lv2, lasergun5lv3,
					Testlagun5, testlagun5lv2, testlagun5lv3,
					active_slot5, menu_upgrade5, Virtual5, circle2,
					gold, txtGold, 85, 105, 75, 65, 135, 95,
					isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun,isActiveTestlagun);

    }
}
