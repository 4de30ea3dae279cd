/*
 * Routes a 2D raycast hit near slot 10 to one of several reactions: opening this slot's main
 * panel, passing turret menu taps to ClickMenuOutTroop, opening the upgrade menu with a gold check
 * per turret object, confirming an upgrade in two taps, and the lock and sell handling.
 * ActiveSlot10 compares hit.transform.tag with this slot's tag strings in fixed branches. The
 * build, lock and sell helpers are called on every hit and get the tag strings as arguments. The
 * counters click1–click8 and click_upgrade, gold, txtGold and the panel lists are fields of the
 * partial class. The small methods at the end close menus, either by tweening their scale to zero
 * with DOTween or by deactivating them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class ManagerActiveSlotMap2 : MonoBehaviour {
    /// <summary>
    /// Every branch and helper below runs once per call, in written order, against the same hit.
    /// The six ClickMenuOutTroop calls after the first branch handle one turret object of this slot
    /// each. The 1 and the true sit in a different position for each, in the order minigun,
    /// firegun, icegun, rocketgun, lasergun, Testlagun, and the other five turret objects of the
    /// slot follow. The y position gets +0.1 for icegun and rocketgun and +0.3 for lasergun, and
    /// each call passes its own number (100, 120, 90, 80, 135, 110).
    /// </summary>
    void ActiveSlot10(Vector2 worldPoint, RaycastHit2D hit)
    {
        // Mark:  Click active_slot10.
        if (hit.collider != null && hit.transform.tag == "Active_Slot10")
        {
            // Uses the first clip of audio_click, so that array needs at least one entry.
            audio_click[0].Play();
            // The same 9 is passed to each CheckClickDisiableAllOutTroops call below, so a change
            // to this slot's index has to be made in all of them.
            CheckIndexActiveManiMenuPanel(9);
            // Hands menu_mainpanel10 to SetMenuMainPanels together with the clicked slot's world x
            // and y, so the panel opens where the tap landed.
            SetMenuMainPanels(0.0f, 0.0f, 0.0f, delay, 1.6f, 1.6f, 0, hit.transform.position.x, hit.transform.position.y, -4f, menu_mainpanel10);
            SetDoScaleMenuUpgrade();
            // Shrinks circle2 to zero scale, so a ring left over from an earlier tap does not stay
            // on screen while the new panel opens.
            SetCircle();
            // Turns off the minigun, firegun and shootice hint panels before the new panel is
            // used.
            SetHintPanelDisiable();
            // Resets each turret type's selection state so a half-made choice on another slot does
            // not carry over.
            click1 = CheckClickDisiableAllOutTroops(click1, 1, 9, 0, listMinigun, listIconOk);
            // The calls differ only in the counter and the turret list they pass. The six counters
            // used are click1–click3 and click6–click8, in the order minigun, firegun, icegun,
            // rocketgun, lasergun, Testlagun. click4 and click5 do not appear here.
            click2 = CheckClickDisiableAllOutTroops(click2, 1, 9, 0, listFiregun, listIconOk);
            click3 = CheckClickDisiableAllOutTroops(click3, 1, 9, 0, listIcegun, listIconOk);
            click6 = CheckClickDisiableAllOutTroops(click6, 1, 9, 0, listRocketgun, listIconOk);
            click7 = CheckClickDisiableAllOutTroops(click7, 1, 9, 0, listLasergun, listIconOk);
            click8 = CheckClickDisiableAllOutTroops(click8, 1, 9, 0, listTestlagun, listIconOk);
        }
        // Mark:  Click menu_minigun.
        ClickMenuOutTroop(hit,
                     "menu_minigun10",
                          click1, 1, 2,
                          color, delay,
                          active_slot10.transform.position.x,
                          active_slot10.transform.position.y,
                          minigun10,
                          circle2,
                          icon_ok10,
                          1, 0, 0, 0, 0, 0,
                           //Suit troops when upgrade.
                          shootice10, firegun10, rocketgun10, lasergun10, Testlagun10,
                          //Hint panel manager.
                          hint_panel_minigun, hint_panel_firegun, hint_panel_shootice,
                          //Disiable manager ourtroops.
                          ManagerOurTroops,
                          menu_mainpanel10,
                          active_slot10,
                          Virtual10,
                          gold,
                          txtGold,
                          100,
                          true, false, false, false, false, false,
                          1.8f, 1.8f, 1.4f, 0.7f);
        // Mark:  Click active_firegun.
        ClickMenuOutTroop(hit,
                     "menu_firegun10",
                          click2, 1, 2,
                          color, delay,
                          active_slot10.transform.position.x,
                          active_slot10.transform.position.y,
                          firegun10,
                          circle2,
                          icon_ok10,
                          0, 1, 0, 0, 0, 0,
                           //Suit troops when upgrade.
                          shootice10, minigun10, rocketgun10, lasergun10, Testlagun10,
                           //Hint panel manager.
                          hint_panel_firegun, hint_panel_minigun, hint_panel_shootice,
                          //Disiable manager ourtroops.
                          ManagerOurTroops,
                          menu_mainpanel10,
                          active_slot10,
                          Virtual10,
                          gold,
                          txtGold,
                          120,
                          false, true, false, false, false, false,
                          1.8f, 1.8f, 1.4f, 0.7f);
        // Mark:  Click active_icegun.
        ClickMenuOutTroop(hit,
                     "menu_icegun10",
                          click3, 1, 2,
                          color, delay,
                          active_slot10.transform.position.x,
                          active_slot10.transform.position.y + 0.1f,
                          shootice10,
                          circle2,
                          icon_ok10,
                          0, 0, 1, 0, 0, 0,
                          //Suit troops when upgrade.
                          firegun10, minigun10, rocketgun10, lasergun10, Testlagun10,
                           //Hint panel manager.
                          hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                          //Disiable manager ourtroops.
                           ManagerOurTroops,
                          menu_mainpanel10,
                          active_slot10,
                          Virtual10,
                          gold,
                          txtGold,
                          90,
                          false, false, true, false, false, false,
                          1.8f, 1.8f, 1.3f, 0.65f);
        // Mark:  Click active_rocketgun.
        ClickMenuOutTroop(hit,
                     "menu_rocketgun10",
                          click6, 1, 2,
                          color, delay,
                          active_slot10.transform.position.x,
                          active_slot10.transform.position.y + 0.1f,
                          rocketgun10,
                          circle2,
                          icon_ok10,
                          0, 0, 0, 1, 0, 0,
                           //Suit troops when upgrade.
                          firegun10, minigun10, shootice10, lasergun10, Testlagun10,
                           //Hint panel manager.
                          hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                          //Disiable manager ourtroops.
                           ManagerOurTroops,
                          menu_mainpanel10,
                          active_slot10,
                          Virtual10,
                          gold,
                          txtGold,
                          80,
                          false, false, false, true, false, false,
                          2.4f, 2.0f, 1.4f, 0.7f);
        // Mark:  Click active_lasergun.
        ClickMenuOutTroop(hit,
                     "menu_lasergun10",
                          click7, 1, 2,
                          color, delay,
                          active_slot10.transform.position.x,
                          active_slot10.transform.position.y + 0.3f,
                          lasergun10,
                          circle2,
                          icon_ok10,
                          0, 0, 0, 0, 1, 0,
                           //Suit troops when upgrade.
                          firegun10, minigun10, shootice10, rocketgun10, Testlagun10,
                          //Hint panel manager.
                          hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                          //Disiable manager ourtroops.
                           ManagerOurTroops,
                          menu_mainpanel10,
                          active_slot10,
                          Virtual10,
                          gold,
                          txtGold,
                          135,
                          false, false, false, false, true, false,
                         2.0f, 2.0f, 1.6f, 0.8f);
        // Mark:  Click active_telagun.
        ClickMenuOutTroop(hit,
                     "menu_testlagun10",
                          click8, 1, 2,
                          color, delay,
                          active_slot10.transform.position.x,
                          active_slot10.transform.position.y,
                          Testlagun10,
                          circle2,
                          icon_ok10,
                          0, 0, 0, 0, 0, 1,
                           //Suit troops when upgrade.
                          firegun10, minigun10, shootice10, rocketgun10, lasergun10,
                           //Hint panel manager.
                          hint_panel_shootice, hint_panel_minigun, hint_panel_firegun,
                          //Disiable manager ourtroops.
                           ManagerOurTroops,
                          menu_mainpanel10,
                          active_slot10,
                          Virtual10,
                          gold,
                          txtGold,
                          110,
                          false, false, false, false, false, true,
                          2.0f, 2.0f, 1.4f, 0.7f);
        //Click virtual10.
        if (hit.collider != null && hit.transform.tag == "virtual10")
        {
            // Each counter is replaced by the helper's return value. The helper gets that type's
            // ten menu objects (slots 1 to 10) followed by its ten turret objects in the same slot
            // order. The same pattern repeats for click2, click3, click6 and click7.
            click1 = CheckAllClickWhenClickVirtual(click1, 1, 0, menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4, menu_minigun5,
                menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10, minigun1, minigun2, minigun3, minigun4, minigun5,
                minigun6, minigun7, minigun8, minigun9, minigun10);
            //Check minigun

            click2 = CheckAllClickWhenClickVirtual(click2, 1, 0, menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, menu_firegun5, menu_firegun6, menu_firegun7,
                      menu_firegun8, menu_firegun9, menu_firegun10, firegun1, firegun2, firegun3, firegun4, firegun5, firegun6, firegun7,
                      firegun8, firegun9, firegun10);
            //Check firegun
            click3 = CheckAllClickWhenClickVirtual(click3, 1, 0, menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4, menu_icegun5, menu_icegun6, menu_icegun7,
                      menu_icegun8, menu_icegun9, menu_icegun10, shootice1, 
                      shootice2, shootice3, shootice4, shootice5, shootice6, shootice7,
                      shootice8, shootice9, shootice10);
            //Check ShootIce.
            click6 = CheckAllClickWhenClickVirtual(click6, 1, 0, menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, menu_rocketgun4, menu_rocketgun5, menu_rocketgun6, menu_rocketgun7,
                      menu_rocketgun8, menu_rocketgun9, menu_rocketgun10, rocketgun1, 
                      rocketgun2, rocketgun3, rocketgun4, rocketgun5, rocketgun6, rocketgun7, rocketgun8, rocketgun9, rocketgun10);
            //Check RocketGun.
            click7 = CheckAllClickWhenClickVirtual(click7, 1, 0, menu_lasergun1, 
                     menu_lasergun2, menu_lasergun3, menu_lasergun4, menu_lasergun5, menu_lasergun6, menu_lasergun7,
                      menu_lasergun8, menu_lasergun9, menu_lasergun10, lasergun1, 
                      lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7, lasergun8, lasergun9, lasergun10);
            //Check LaserGun.
            HideMenuUpgrades();
            // Together with HideMenuUpgrades just above, this deactivates every upgrade menu,
            // shrinks every main panel and circle2, and only then lays out menu_upgrade10. That
            // way a menu left open for another slot is closed first.
            SetDisiableMenuPanel();
            SetCircle();
            SetMenuMainPanels(0.0f, 0.0f, 0.0f, delay, 1.4f, 1.4f, 0, active_slot10.transform.position.x,
                              active_slot10.transform.position.y, -4f, menu_upgrade10);
            // There is one check per turret object of this slot. The first six calls cover
            // level-one objects and the last six cover the lv2 objects. Each passes a number equal
            // to the suffix of its menu_price object, and all share menu_upgrade10_chil and
            // menu_upgrade10_dis.
            CheckGoldWhenClickVirtualUpgrade(minigun10, menu_price_150, menu_upgrade10_chil, gold, 150, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun10, menu_price_170, menu_upgrade10_chil, gold, 170, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(shootice10, menu_price_140, menu_upgrade10_chil, gold, 140, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun10, menu_price_130, menu_upgrade10_chil, gold, 130, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun10, menu_price_200, menu_upgrade10_chil, gold, 200, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(Testlagun10, menu_price_160, menu_upgrade10_chil, gold, 160, menu_upgrade10_dis);
            // Each lv2 number is 60 above its level-one counterpart, for example minigun 210
            // against 150. This is why icegun10lv2 and lasergun10 both use menu_price_200.
            CheckGoldWhenClickVirtualUpgrade(minigun10lv2, menu_price_210, menu_upgrade10_chil, gold, 210, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun10lv2, menu_price_230, menu_upgrade10_chil, gold, 230, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(icegun10lv2, menu_price_200, menu_upgrade10_chil, gold, 200, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun10lv2, menu_price_190, menu_upgrade10_chil, gold, 190, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun10lv2, menu_price_260, menu_upgrade10_chil, gold, 260, menu_upgrade10_dis);
            CheckGoldWhenClickVirtualUpgrade(testlagun10lv2, menu_price_220, menu_upgrade10_chil, gold, 220, menu_upgrade10_dis);
        }
        // As in the other branches, the collider is tested first, so hit.transform is read only
        // when the ray struck something.
        if (hit.collider != null && hit.transform.tag == "menu_upgrade10") {
            // click_upgrade counts taps on menu_upgrade10, and nothing in this method resets it.
            // Only the values 1 and 2 do anything here.
            click_upgrade++;
            // First tap: show the confirmation tick over the tapped menu.
            if (click_upgrade == 1) {
                icon_ok_upgrade.SetActive(true);
                // Uses the hit object's x and y but forces z to 0.
                icon_ok_upgrade.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, 0);
            }
            if (click_upgrade == 2) {
                // Second tap: every turret object of the slot is passed with its lv2 and lv3
                // forms, along with gold, txtGold, the six level-one numbers (150, 170, 140, 130,
                // 200, 160) matching the first six gold checks above, and the six matching
                // menu_price objects.
                Click2Upgrade(minigun10, minigun10lv2, minigun10lv3,
                              firegun10, firegun10lv2, firegun10lv3,
                              shootice10, icegun10lv2, icegun10lv3,
                              rocketgun10, rocketgun10lv2,rocketgun10lv3,
                              lasergun10, lasergun10lv2, lasergun10lv3,
                              Testlagun10, testlagun10lv2, testlagun10lv3, 
                              gold, txtGold,
                              150, 170, 140, 130,
                             200, 160, active_slot10, menu_upgrade10, icon_ok_upgrade, menu_price_150, menu_price_170, menu_price_140,
                             menu_price_130, menu_price_200, menu_price_160);
            }
        }
        // Runs on every hit. The tag strings must match the scene's tags exactly as written,
        // including "ShotIce10" for the shootice10 object.
        SetAllObjDisiable(hit, "menu_lock10", "minigun10", "firegun10", "ShotIce10", "rocketgun10", "lasergun10",
                         "testlagun10", menu_upgrade10);
        // Runs on every hit, with all eighteen turret objects of the slot in base, lv2, lv3 order
        // per type. The six numbers and six isActive flags follow the type order minigun, firegun,
        // shootice, rocketgun, lasergun, Testlagun.
        ClickSells(hit, "menu_sell10", minigun10, minigun10lv2, minigun10lv3, firegun10,
                     firegun10lv2, firegun10lv3, shootice10, icegun10lv2, icegun10lv3, rocketgun10,
                     rocketgun10lv2,rocketgun10lv3, lasergun10, lasergun10lv2, lasergun10lv3, 
                     Testlagun10, testlagun10lv2, testlagun10lv3, active_slot10,
                     menu_upgrade10, Virtual10, circle2, gold, txtGold, 85, 105, 75, 65, 135,
                     95, isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun,
                     isActiveTestlagun);
    }
    /// <summary>
    /// Starts a DOScale tween to zero over delay seconds on every main panel. The panels stay
    /// active and only shrink, unlike HideMenuUpgrades.
    /// </summary>
    void SetDisiableMenuPanel() {
        for (int i = 0; i < listMainMenuPanel.Count; i++) {
            listMainMenuPanel[i].transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), delay);
        }
    }
    /// <summary>
    /// Deactivates every object in listMenuPrice at once, with no tween.
    /// </summary>
    void SetDisiableMenuPrice() {
        for (int i = 0; i < listMenuPrice.Count; i++) {
            listMenuPrice[i].SetActive(false);
        }
    }
    /// <summary>
    /// Starts a tween shrinking circle2 to zero scale over delay seconds. The object is not
    /// deactivated.
    /// </summary>
    void SetCircle() {
        circle2.transform.DOScale(new Vector3(0.0f, 0.0f, 0.0f), delay);
    }
    /// <summary>
    /// Deactivates every upgrade menu immediately rather than animating it.
    /// </summary>
    void HideMenuUpgrades()
    {
        for (int i = 0; i < listMenuUpgrade.Count; i++)
        {
            listMenuUpgrade[i].SetActive(false);
        }
    }
    /// <summary>
    /// All three hint panel fields must be assigned, since each is switched off directly.
    /// </summary>
    void SetHintPanelDisiable() {
        hint_panel_minigun.SetActive(false);
        hint_panel_firegun.SetActive(false);
        hint_panel_shootice.SetActive(false);
    }
}
