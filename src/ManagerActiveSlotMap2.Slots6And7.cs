/*
 * Handles taps on building slots 6 and 7 of a map, one method per slot, each fed a 2D raycast hit.
 * Each method runs a chain of separate checks on that hit rather than an else-if ladder. Tapping
 * the empty slot opens its main menu and clears troop-selection counters. The six menu entries
 * then hand their troop to ClickMenuOutTroop with a gold amount. Tapping the slot's virtual object
 * opens the upgrade menu and checks prices, a second tap on the upgrade button confirms, and lock
 * and sell handlers run last. The click counters, click_upgrade, gold and txtGold are class fields
 * that every slot method reads and writes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins;
public partial class ManagerActiveSlotMap2 : MonoBehaviour
{
    /// <summary>
    /// Every block below tests the same hit in one call, so the order matters. The slot-open block
    /// resets counters before the six ClickMenuOutTroop calls read click1, click2, click3, click6,
    /// click7 and click8. ClickMenuOutTroop, SetAllObjDisiable and ClickSells get the hit and a tag
    /// name instead of an if here, so they run on every call, even when nothing was hit.
    /// </summary>
    void ActiveSlot6(Vector2 worldPoint, RaycastHit2D hit) {
        // The collider is tested first so that the transform and its tag are read only from a real
        // hit; a missed raycast has no collider.
        if (hit.collider != null && hit.transform.tag == "Active_Slot6") {
            audio_click[0].Play();
            // Slot 6 passes 5 and slot 7 passes 6, so this index is the slot number minus one.
            CheckIndexActiveManiMenuPanel(5);
            // The main panel opens at the tapped slot's own x and y. The same call with
            // menu_upgrade6 further down uses the stored active_slot6 position, because that tap
            // lands on the virtual object instead.
            SetMenuMainPanels(0, 0, 0, delay, 1.6f, 1.6f, 0, hit.transform.position.x, hit.transform.position.y, -4, menu_mainpanel6);                        
            SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();
            // Each counter is sent in and the returned value is stored back, so the reset only
            // sticks through this assignment. The 5 is the same slot index as above. Each kind
            // pairs its own troop list with the shared listIconOk.
            click1 = CheckClickDisiableAllOutTroops(click1, 1, 5, 0, listMinigun, listIconOk);
            click2 = CheckClickDisiableAllOutTroops(click2, 1, 5, 0, listFiregun, listIconOk);
            click3 = CheckClickDisiableAllOutTroops(click3, 1, 5, 0, listIcegun, listIconOk);
            click6 = CheckClickDisiableAllOutTroops(click6, 1, 5, 0, listRocketgun, listIconOk);
            click7 = CheckClickDisiableAllOutTroops(click7, 1, 5, 0, listLasergun, listIconOk);
            // After this block come the six ClickMenuOutTroop calls. In each one, the position of
            // the 1 among six flags and of true among six bools marks which troop it places. The
            // other five troops of slot 6 follow the chosen one. The amounts run 100, 120, 90, 80,
            // 135 and 110 for minigun, firegun, icegun, rocketgun, lasergun and testlagun. The
            // icegun and rocketgun calls raise the slot's y by 0.1, and the lasergun call raises
            // it by 0.3.
            click8 = CheckClickDisiableAllOutTroops(click8, 1, 5, 0, listTestlagun, listIconOk);
        }

//minigun
                    ClickMenuOutTroop(hit, "menu_minigun6", click1, 1, 2, color, delay, active_slot6.transform.position.x, active_slot6.transform.position.y, minigun6, circle2, icon_ok6, 
                        1, 0, 0, 0, 0, 0,shootice6, firegun6, rocketgun6, lasergun6, Testlagun6,hint_panel_minigun, hint_panel_firegun, hint_panel_shootice,
                        ManagerOurTroops, menu_mainpanel6,  active_slot6, Virtual6,  gold, txtGold, 100, true, false, false, false, false, false,
                        1.8f, 1.8f, 1.4f, 0.7f);
                    //firegun
                    ClickMenuOutTroop(hit, "menu_firegun6", click2, 1, 2, color, delay, active_slot6.transform.position.x, active_slot6.transform.position.y, firegun6, circle2, icon_ok6,
                        0, 1, 0, 0, 0, 0,shootice6, minigun6, rocketgun6, lasergun6, Testlagun6, hint_panel_firegun, hint_panel_minigun, hint_panel_shootice,
                        ManagerOurTroops, menu_mainpanel6,  active_slot6, Virtual6,   gold, txtGold, 120, false, true, false, false, false, false,
                        1.8f, 1.8f, 1.4f, 0.7f);
                    //icegun
                    ClickMenuOutTroop(hit, "menu_icegun6", click3, 1, 2, color, delay, active_slot6.transform.position.x, active_slot6.transform.position.y+0.1f, shootice6, circle2, icon_ok6,
                        0, 0, 1, 0, 0, 0,firegun6, minigun6, rocketgun6, lasergun6, Testlagun6,hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                        ManagerOurTroops, menu_mainpanel6,  active_slot6, Virtual6,   gold, txtGold, 90, false, false, true, false, false, false,
                        1.8f, 1.8f, 1.4f, 0.7f);
///rocketgun
                       ClickMenuOutTroop(hit, "menu_rocketgun6", click6, 1, 2, color, delay, active_slot6.transform.position.x, active_slot6.transform.position.y+0.1f, rocketgun6, circle2, icon_ok6,
                        0, 0, 0, 1, 0, 0,firegun6, minigun6, shootice6, lasergun6, Testlagun6,hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                        ManagerOurTroops, menu_mainpanel6,  active_slot6, Virtual6,  gold, txtGold, 80, false, false, false, true, false, false,
                        2.4f, 2f, 1.4f, 0.7f);
////lasergun
                      ClickMenuOutTroop(hit, "menu_lasergun6", click7, 1, 2, color, delay, active_slot6.transform.position.x, active_slot6.transform.position.y+0.3f, lasergun6, circle2, icon_ok6,
                        0, 0, 0, 0, 1, 0,firegun6, minigun6, shootice6, rocketgun6, Testlagun6, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                        ManagerOurTroops, menu_mainpanel6,  active_slot6, Virtual6,   gold, txtGold, 135, false, false, false, false, true, false,
                        2, 2f, 1.6f, 0.8f);
                                         //testlagun
                  ClickMenuOutTroop(hit, "menu_testlagun6", click8, 1, 2, color, delay, active_slot6.transform.position.x, active_slot6.transform.position.y, Testlagun6, circle2, icon_ok6,
                        0, 0, 0, 0, 0, 1,firegun6, minigun6, shootice6, rocketgun6, lasergun6,hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                        ManagerOurTroops, menu_mainpanel6,  active_slot6, Virtual6,   gold, txtGold, 110, false, false, false, false, false, true,
                        1.8f, 1.8f, 1.4f, 0.7f);



//virtual6
        if (hit.collider != null && hit.transform.tag == "virtual6") {

            // This passes the menus and troops of all ten slots for one kind, so a virtual tap
            // resets that kind's selection across every slot, not just slot 6. Five kinds are
            // handled here: minigun, firegun, icegun, rocketgun and lasergun.
            click1 = CheckAllClickWhenClickVirtual(click1, 1, 0, menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4, menu_minigun5, menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10, minigun1, minigun2, minigun3, minigun4, minigun5, minigun6, minigun7, minigun8, minigun9, minigun10);
            click2 = CheckAllClickWhenClickVirtual(click2, 1, 0, menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, menu_firegun5, menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10, firegun1, firegun2, firegun3, firegun4, firegun5, firegun6, firegun7, firegun8, firegun9, firegun10);
            click3 = CheckAllClickWhenClickVirtual(click3, 1, 0, menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4, menu_icegun5, menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10, shootice1, shootice2, shootice3, shootice4, shootice5, shootice6, shootice7, shootice8, shootice9, shootice10);
            click6 = CheckAllClickWhenClickVirtual(click6, 1, 0, menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, menu_rocketgun4, menu_rocketgun5, menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10, rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5, rocketgun6, rocketgun7, rocketgun8, rocketgun9, rocketgun10);
            click7 = CheckAllClickWhenClickVirtual(click7, 1, 0, menu_lasergun1, menu_lasergun2, menu_lasergun3, menu_lasergun4, menu_lasergun5, menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10, lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7, lasergun8, lasergun9, lasergun10);
            // Other upgrade menus and the main panel are closed before menu_upgrade6 opens. This
            // keeps only one menu visible.
            HideMenuUpgrades();
            SetDisiableMenuPanel();
            SetCircle();
            // The scale here is 1.4, against 1.6 for the main panel.
            SetMenuMainPanels(0, 0, 0, delay, 1.4f, 1.4f, 0, active_slot6.transform.position.x, active_slot6.transform.position.y, -4, menu_upgrade6);
            // These twelve calls check the level-1 and level-2 objects of all six kinds against
            // the same menu_upgrade6_chil and menu_upgrade6_dis. Each amount must match the number
            // in its price object's name, for example 150 with menu_price_150. Changing one
            // without the other would show one price and compare against another.
            CheckGoldWhenClickVirtualUpgrade(minigun6, menu_price_150, menu_upgrade6_chil, gold, 150, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun6, menu_price_170, menu_upgrade6_chil, gold, 170, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(shootice6, menu_price_140, menu_upgrade6_chil, gold, 140, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun6, menu_price_130, menu_upgrade6_chil, gold, 130, menu_upgrade6_dis);
            // menu_price_200 also serves icegun level 2 below, so the lasergun level-1 cost and
            // the icegun level-2 cost share one price object.
            CheckGoldWhenClickVirtualUpgrade(lasergun6, menu_price_200, menu_upgrade6_chil, gold, 200, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(Testlagun6, menu_price_160, menu_upgrade6_chil, gold, 160, menu_upgrade6_dis);
            // Level-2 amounts are 60 above each level-1 amount. For example, minigun goes from 150
            // to 210 and lasergun from 200 to 260.
            CheckGoldWhenClickVirtualUpgrade(minigun6lv2, menu_price_210, menu_upgrade6_chil, gold, 210, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun6lv2, menu_price_230, menu_upgrade6_chil, gold, 230, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(icegun6lv2, menu_price_200, menu_upgrade6_chil, gold, 200, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun6lv2, menu_price_190, menu_upgrade6_chil, gold, 190, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun6lv2, menu_price_260, menu_upgrade6_chil, gold, 260, menu_upgrade6_dis);
            CheckGoldWhenClickVirtualUpgrade(testlagun6lv2, menu_price_220, menu_upgrade6_chil, gold, 220, menu_upgrade6_dis);
        }
        //menu_upgrade6
        if (hit.collider != null && hit.transform.tag == "menu_upgrade6") {
            // This is a two-tap confirm. From 0, the first tap makes click_upgrade 1 and shows the
            // tick on the button. The second tap makes it 2 and runs the upgrade. Nothing here
            // resets the counter, so a third tap gives 3 and matches neither branch.
            click_upgrade++;
            if (click_upgrade == 1) {
                icon_ok_upgrade.SetActive(true);
                // The tick takes the button's x and y but is forced to z 0, whatever depth the
                // button has.
                icon_ok_upgrade.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, 0);
            }
            if (click_upgrade == 2) {
                // The troops go in kind order, with three levels each, so the stored counter
                // matches the tapped button. They are followed by six amounts and the six price
                // objects in that same order: 150, 170, 140, 130, 200 and 160. These equal the
                // level-1 amounts used in the price check above.
                Click2Upgrade(minigun6, minigun6lv2, minigun6lv3, firegun6, firegun6lv2, firegun6lv3, shootice6, icegun6lv2, icegun6lv3, rocketgun6, rocketgun6lv2, rocketgun6lv3, lasergun6, lasergun6lv2, lasergun6lv3, Testlagun6, testlagun6lv2, testlagun6lv3, gold, txtGold, 150, 170, 140, 130, 200, 160, active_slot6, menu_upgrade6, icon_ok_upgrade, menu_price_150, menu_price_170, menu_price_140, menu_price_130, menu_price_200, menu_price_160);
            }
        }
        // Gets the lock tag and the tag names of slot 6's six troop objects, together with
        // menu_upgrade6. The ClickSells call below passes all eighteen troop objects plus amounts
        // 85, 105, 75, 65, 135 and 95 in kind order, next to the six isActive flags.
        SetAllObjDisiable(hit, "menu_lock6", "minigun6", "firegun6", "ShotIce6", "rocketgun6", "lasergun6", "testlagun6", menu_upgrade6);

        //menu_sell6
        ClickSells(hit, "menu_sell6", minigun6, minigun6lv2, minigun6lv3, firegun6, firegun6lv2, firegun6lv3, shootice6, icegun6lv2, icegun6lv3, rocketgun6, rocketgun6lv2, rocketgun6lv3,
            lasergun6, lasergun6lv2, lasergun6lv3, Testlagun6, testlagun6lv2, testlagun6lv3, active_slot6, menu_upgrade6, Virtual6, circle2, gold, txtGold,
            85, 105, 75, 65, 135, 95, isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);
    }
    /// <summary>
    /// Mirrors ActiveSlot6 with slot-7 objects and index 6. The chain of checks and the amounts are
    /// the same, so a price change in one slot has to be repeated in the other to keep them equal.
    /// The only sizing difference is that the testlagun call passes 2f, 2f where slot 6 passes
    /// 1.8f, 1.8f.
    /// </summary>
    void ActiveSlot7(Vector2 worldPoint, RaycastHit2D hit) {
        // Reading the tag needs a real collider, so a miss skips straight to the handlers below.
        if (hit.collider != null && hit.transform.tag == "Active_Slot7") {
            audio_click[0].Play();
            // The index is one less than the slot number, as in slot 6's call with 5.
            CheckIndexActiveManiMenuPanel(6);
            // The main panel is placed at the tapped slot's position, scaled to 1.6.
            SetMenuMainPanels(0, 0, 0, delay, 1.6f, 1.6f, 0, hit.transform.position.x, hit.transform.position.y, -4, menu_mainpanel7);
            SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();
            // Counters are reset for slot index 6, and each returned value replaces the field. The
            // six ClickMenuOutTroop calls that follow read these fields in this same call.
            click1 = CheckClickDisiableAllOutTroops(click1, 1, 6, 0, listMinigun, listIconOk);
            click2 = CheckClickDisiableAllOutTroops(click2, 1, 6, 0, listFiregun, listIconOk);
            click3 = CheckClickDisiableAllOutTroops(click3, 1, 6, 0, listIcegun, listIconOk);
            click6 = CheckClickDisiableAllOutTroops(click6, 1, 6, 0, listRocketgun, listIconOk);
            click7 = CheckClickDisiableAllOutTroops(click7, 1, 6, 0, listLasergun, listIconOk);
            click8 = CheckClickDisiableAllOutTroops(click8, 1, 6, 0, listTestlagun, listIconOk);
        }

//minigun
                ClickMenuOutTroop(hit, "menu_minigun7", click1, 1, 2, color, delay, active_slot7.transform.position.x, active_slot7.transform.position.y, minigun7, circle2, icon_ok7, 
                    1, 0, 0, 0, 0, 0, shootice7, firegun7, rocketgun7, lasergun7, Testlagun7, hint_panel_minigun, hint_panel_firegun, hint_panel_shootice,
                    ManagerOurTroops, menu_mainpanel7,  active_slot7, Virtual7, gold, txtGold, 100, true, false, false, false, false, false,
                    1.8f, 1.8f, 1.4f, 0.7f);
                //firegun
                ClickMenuOutTroop(hit, "menu_firegun7", click2, 1, 2, color, delay, active_slot7.transform.position.x, active_slot7.transform.position.y, firegun7, circle2, icon_ok7,
                    0, 1, 0, 0, 0, 0, shootice7, minigun7, rocketgun7, lasergun7, Testlagun7, hint_panel_firegun, hint_panel_minigun, hint_panel_shootice,
                    ManagerOurTroops, menu_mainpanel7,  active_slot7, Virtual7,  gold, txtGold, 120, false, true, false, false, false, false,
                    1.8f, 1.8f, 1.4f, 0.7f);
                //icegun
                ClickMenuOutTroop(hit, "menu_icegun7", click3, 1, 2, color, delay, active_slot7.transform.position.x, active_slot7.transform.position.y+0.1f, shootice7, circle2, icon_ok7,
                    0, 0, 1, 0, 0, 0, firegun7, minigun7, rocketgun7, lasergun7, Testlagun7, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                    ManagerOurTroops, menu_mainpanel7,  active_slot7, Virtual7,  gold, txtGold, 90, false, false, true, false, false, false,
                    1.8f, 1.8f, 1.4f, 0.7f);
///rocketgun
                   ClickMenuOutTroop(hit, "menu_rocketgun7", click6, 1, 2, color, delay, active_slot7.transform.position.x, active_slot7.transform.position.y+0.1f, rocketgun7, circle2, icon_ok7,
                    0, 0, 0, 1, 0, 0, firegun7, minigun7, shootice7, lasergun7, Testlagun7, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                    ManagerOurTroops, menu_mainpanel7,  active_slot7, Virtual7,   gold, txtGold, 80, false, false, false, true, false, false,2.4f, 2f, 
                    1.4f, 0.7f);
////lasergun
                    ClickMenuOutTroop(hit, "menu_lasergun7", click7, 1, 2, color, delay, active_slot7.transform.position.x, active_slot7.transform.position.y+0.3f, lasergun7, circle2, icon_ok7,
                    0, 0, 0, 0, 1, 0,firegun7, minigun7, shootice7, rocketgun7, Testlagun7, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                    ManagerOurTroops, menu_mainpanel7,  active_slot7, Virtual7, gold, txtGold, 135, false, false, false, false, true, false,
                    2, 2f, 1.6f, 0.8f);
                ///testlagun
                  ClickMenuOutTroop(hit, "menu_testlagun7", click8, 1, 2, color, delay, active_slot7.transform.position.x, active_slot7.transform.position.y, Testlagun7, circle2, icon_ok7,
                        0, 0, 0, 0, 0, 1, firegun7, minigun7, shootice7, rocketgun7, lasergun7, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                        ManagerOurTroops, menu_mainpanel7,  active_slot7, Virtual7, gold, txtGold, 110, false, false, false, false, false, true,
                        2f, 2f, 1.4f, 0.7f);





//virtual
        if (hit.collider != null && hit.transform.tag == "virtual7") {
            // As in slot 6, each call spans all ten slots for its kind. The tap here clears
            // selection state left by any slot's menu before the upgrade menu opens.
            click1 = CheckAllClickWhenClickVirtual(click1, 1, 0, menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4, menu_minigun5, menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10, minigun1, minigun2, minigun3, minigun4, minigun5, minigun6, minigun7, minigun8, minigun9, minigun10);
            click2 = CheckAllClickWhenClickVirtual(click2, 1, 0, menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, menu_firegun5, menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10, firegun1, firegun2, firegun3, firegun4, firegun5, firegun6, firegun7, firegun8, firegun9, firegun10);
            click3 = CheckAllClickWhenClickVirtual(click3, 1, 0, menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4, menu_icegun5, menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10, shootice1, shootice2, shootice3, shootice4, shootice5, shootice6, shootice7, shootice8, shootice9, shootice10);
            click6 = CheckAllClickWhenClickVirtual(click6, 1, 0, menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, menu_rocketgun4, menu_rocketgun5, menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9, menu_rocketgun10, rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5, rocketgun6, rocketgun7, rocketgun8, rocketgun9, rocketgun10);
            click7 = CheckAllClickWhenClickVirtual(click7, 1, 0, menu_lasergun1, menu_lasergun2, menu_lasergun3, menu_lasergun4, menu_lasergun5, menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, menu_lasergun10, lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7, lasergun8, lasergun9, lasergun10);
            // Closing the other menus first means only menu_upgrade7 stays open after this tap.
            HideMenuUpgrades();
            SetDisiableMenuPanel();
            SetCircle();
            // The upgrade menu is placed at the stored active_slot7 position, not the virtual
            // object's hit point.
            SetMenuMainPanels(0, 0, 0, delay, 1.4f, 1.4f, 0, active_slot7.transform.position.x, active_slot7.transform.position.y, -4, menu_upgrade7);
            // Each call pairs a troop object with the price object whose name holds the same
            // amount. The calls cover the level-1 and level-2 objects of slot 7.
            CheckGoldWhenClickVirtualUpgrade(minigun7, menu_price_150, menu_upgrade7_chil, gold, 150, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun7, menu_price_170, menu_upgrade7_chil, gold, 170, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(shootice7, menu_price_140, menu_upgrade7_chil, gold, 140, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun7, menu_price_130, menu_upgrade7_chil, gold, 130, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun7, menu_price_200, menu_upgrade7_chil, gold, 200, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(Testlagun7, menu_price_160, menu_upgrade7_chil, gold, 160, menu_upgrade7_dis);
            // The level-2 objects use the higher amounts, 210 to 260, against slot 7's own upgrade
            // menu objects.
            CheckGoldWhenClickVirtualUpgrade(minigun7lv2, menu_price_210, menu_upgrade7_chil, gold, 210, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun7lv2, menu_price_230, menu_upgrade7_chil, gold, 230, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(icegun7lv2, menu_price_200, menu_upgrade7_chil, gold, 200, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun7lv2, menu_price_190, menu_upgrade7_chil, gold, 190, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun7lv2, menu_price_260, menu_upgrade7_chil, gold, 260, menu_upgrade7_dis);
            CheckGoldWhenClickVirtualUpgrade(testlagun7lv2, menu_price_220, menu_upgrade7_chil, gold, 220, menu_upgrade7_dis);
        }
        //menu_upgrade7
        if (hit.collider != null && hit.transform.tag == "menu_upgrade7") {
            // click_upgrade is the same field used by slot 6's upgrade button. A first tap on one
            // slot followed by a tap on the other therefore counts as the second tap.
            click_upgrade++;
            if (click_upgrade == 1) {
                icon_ok_upgrade.SetActive(true);
                // The tick is moved onto the tapped button's x and y with z set to 0.
                icon_ok_upgrade.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, 0);
            }
            if (click_upgrade == 2) {
                // Same argument order as slot 6: troop triples by kind, then gold and txtGold,
                // then six amounts matching the six price objects at the end.
                Click2Upgrade(minigun7, minigun7lv2, minigun7lv3, firegun7, firegun7lv2, firegun7lv3, shootice7, icegun7lv2, icegun7lv3, rocketgun7, rocketgun7lv2, rocketgun7lv3, lasergun7, lasergun7lv2, lasergun7lv3, Testlagun7, testlagun7lv2, testlagun7lv3, gold, txtGold, 150, 170, 140, 130, 200, 160, active_slot7, menu_upgrade7, icon_ok_upgrade, menu_price_150, menu_price_170, menu_price_140, menu_price_130, menu_price_200, menu_price_160);
            }
        }
        // The lock handler gets slot 7's tag names. The ClickSells call after it uses the same
        // sell amounts and isActive flags as slot 6.
        SetAllObjDisiable(hit, "menu_lock7", "minigun7", "firegun7", "shootice7", "rocketgun7", "lasergun7", "testlagun7", menu_upgrade7);


        //menu_sell7-------------------------------------------------               
        ClickSells(hit, "menu_sell7", minigun7, minigun7lv2, minigun7lv3, firegun7, firegun7lv2, firegun7lv3, shootice7, icegun7lv2, icegun7lv3, rocketgun7, rocketgun7lv2, rocketgun7lv3,
            lasergun7, lasergun7lv2, lasergun7lv3, Testlagun7, testlagun7lv2, testlagun7lv3, active_slot7, menu_upgrade7, Virtual7, circle2, gold, txtGold,
            85, 105, 75, 65, 135, 95, isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);

    }
}
