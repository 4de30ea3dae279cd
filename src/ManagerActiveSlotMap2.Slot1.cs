/*
 * Handles one 2D raycast hit for the first tower slot on this map and picks the steps to run from
 * the tag of the object hit. A tap on the slot opens its main panel. A tap on empty space, or on
 * any unit or tower tag in the long list, runs the reset helpers and writes back every click
 * counter. Taps on the six level-1 menu entries, on virtual1, on menu_lock, menu_sell and
 * menu_upgrade1 are handed to shared helpers along with slot-1 objects, prices and offsets.
 * Upgrading takes two taps counted in click_upgrade, and the second tap calls Click2Upgrade, which
 * moves each tower family one level up.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public partial class ManagerActiveSlotMap2 : MonoBehaviour
{
    /// <summary>
    /// worldPoint is the touch position in world space and hit is the raycast result for it. The
    /// tag tests run in a fixed order, and the six ClickMenuOutTroop calls run on every hit
    /// whichever branch ran before them.
    /// </summary>
    void ActiveSlot1(Vector3 worldPoint, RaycastHit2D hit)
    {
        // The collider test comes first so that the tag is only read when something was hit.
        if (hit.collider != null && hit.transform.tag == "Active_Slot1")
        {
            audio_click[0].Play();
            // Slot 1 uses index 0 here. The panel is placed at the position of the hit object with
            // z = -4 and size 1.6, so it opens over the slot that was tapped.
            CheckIndexActiveManiMenuPanel(0);
            SetMenuMainPanels(0, 0, 0, delay, 1.6f, 1.6f, 0, hit.transform.position.x, hit.transform.position.y, -4, menu_mainpanel1);
            SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();
            // The six families (minigun, firegun, icegun, rocketgun, lasergun, testlagun) each get
            // the same arguments 1, 0, 0 with their own list and the shared listIconOk. The result
            // is stored back into the family's counter, so the counters later in this method see
            // the updated values.
            click1 = CheckClickDisiableAllOutTroops(click1, 1, 0, 0, listMinigun, listIconOk);
            click2 = CheckClickDisiableAllOutTroops(click2, 1, 0, 0, listFiregun, listIconOk);
            click3 = CheckClickDisiableAllOutTroops(click3, 1, 0, 0, listIcegun, listIconOk);
            click6 = CheckClickDisiableAllOutTroops(click6, 1, 0, 0, listRocketgun, listIconOk);
            click7 = CheckClickDisiableAllOutTroops(click7, 1, 0, 0, listLasergun, listIconOk);
            click8 = CheckClickDisiableAllOutTroops(click8, 1, 0, 0, listTestlagun, listIconOk);

        }
        else if (hit.collider == null || hit.transform.tag == "soldier" || hit.transform.tag == "soldier2" || hit.transform.tag == "soldiermap2" ||
            hit.transform.tag == "moto" || hit.transform.tag == "tank" || hit.transform.tag == "doctor" || hit.transform.tag == "herodesant" ||
             hit.transform.tag == "helicopter" || hit.transform.tag == "mot" || hit.transform.tag == "EnemyJeep" || hit.transform.tag == "minigun1" ||
             hit.transform.tag == "minigun2" || hit.transform.tag == "minigun3" || hit.transform.tag == "minigun4" ||
               hit.transform.tag == "minigun5" || hit.transform.tag == "minigun6" || hit.transform.tag == "minigun7" ||
                hit.transform.tag == "minigun8" || hit.transform.tag == "minigun9" || hit.transform.tag == "minigun10" ||
                 hit.transform.tag == "firegun1" || hit.transform.tag == "firegun2" || hit.transform.tag == "firegun3"
                  || hit.transform.tag == "firegun4" || hit.transform.tag == "firegun5" || hit.transform.tag == "firegun6"
                   || hit.transform.tag == "firegun7" || hit.transform.tag == "firegun8" || hit.transform.tag == "firegun9"
                    || hit.transform.tag == "firegun10" || hit.transform.tag == "ShotIce1" || hit.transform.tag == "ShotIce2" ||
                     hit.transform.tag == "ShotIce3" || hit.transform.tag == "ShotIce4" || hit.transform.tag == "ShotIce5" ||
                      hit.transform.tag == "ShotIce6" || hit.transform.tag == "ShotIce9" || hit.transform.tag == "ShotIce10" ||
                       hit.transform.tag == "shootice7" || hit.transform.tag == "shootice8" || 
                       hit.transform.tag == "rocketgun1" || hit.transform.tag == "rocketgun2" || hit.transform.tag == "rocketgun3" ||
                       hit.transform.tag == "rocketgun4" || hit.transform.tag == "rocketgun5" || hit.transform.tag == "rocketgun6" ||
                       hit.transform.tag == "rocketgun7" || hit.transform.tag == "rocketgun8" || hit.transform.tag == "rocketgun9" ||
                       hit.transform.tag == "rocketgun10" || hit.transform.tag == "lasergun1" || hit.transform.tag == "lasergun2" ||
                       hit.transform.tag == "lasergun3" || hit.transform.tag == "lasergun4" || hit.transform.tag == "lasergun5" || 
                       hit.transform.tag == "lasergun6" || hit.transform.tag == "lasergun7" || hit.transform.tag == "lasergun8" || 
                       hit.transform.tag == "lasergun9" || hit.transform.tag == "lasergun10" || hit.transform.tag == "testlagun1" || 
                       hit.transform.tag == "testlagun2" || hit.transform.tag == "testlagun3" || hit.transform.tag == "testlagun4" ||
                       hit.transform.tag == "testlagun5" || hit.transform.tag == "testlagun6" || hit.transform.tag == "testlagun7" ||
                       hit.transform.tag == "testlagun8" || hit.transform.tag == "testlagun9" || hit.transform.tag == "testlagun10" || 
                       (hit.collider != null && hit.transform.tag == "tankm") || (hit.collider != null && hit.transform.tag == "ship") ||
                       (hit.collider != null && hit.transform.tag == "cyberman") || (hit.collider != null && hit.transform.tag == "airship") ||
                        (hit.collider != null && hit.transform.tag == "dron"))
        {
            // This branch covers a tap on nothing as well as taps on units or placed towers. When
            // the collider is null the first test in the condition is true, so the condition stops
            // there and hit.transform is never read.
            icon_ok.gameObject.SetActive(false);
            Emptytouch.SetActive(true);
            // worldPoint is a Vector3 struct passed by value, so changing z to -5 only changes the
            // local copy. That copy is then used to place the Emptytouch marker in front of the
            // scene.
            worldPoint.z = -5;
            Emptytouch.transform.position = worldPoint;
            // The marker is switched on and moved before the coroutine starts, so the coroutine
            // begins with it already in place.
            StartCoroutine(ActiveEmptytouch());
            SetDoScaleMainMenu();
            SetDoScaleMenuUpgrade();
            SetCircle();
            SetHintPanelDisiable();
            // Each call gets one family's counter, its ten menu entries and its ten tower objects
            // across all slots. The returned value replaces the field. The same six calls are
            // repeated in the virtual1 branch further down.
            click1 = CheckAllClickWhenClickVirtual(click1, 1, 0, menu_minigun1, menu_minigun2, menu_minigun3, menu_minigun4,
                menu_minigun5, menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10,
                minigun1, minigun2, minigun3, minigun4, minigun5, minigun6, minigun7, minigun8, minigun9, minigun10);

            click2 = CheckAllClickWhenClickVirtual(click2, 1, 0, menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4, 
                menu_firegun5, menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10, firegun1,
                 firegun2, firegun3, firegun4, firegun5, firegun6, firegun7, firegun8, firegun9, firegun10);

            click3 = CheckAllClickWhenClickVirtual(click3, 1, 0, menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4,
                menu_icegun5, menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10, shootice1, shootice2,
                shootice3, shootice4, shootice5, shootice6, shootice7, shootice8, shootice9, shootice10);

            click6 = CheckAllClickWhenClickVirtual(click6, 1, 0, menu_rocketgun1, menu_rocketgun2, menu_rocketgun3, 
                menu_rocketgun4, menu_rocketgun5, menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9,
                menu_rocketgun10, rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5, rocketgun6, rocketgun7, 
                rocketgun8, rocketgun9, rocketgun10);

            click7 = CheckAllClickWhenClickVirtual(click7, 1, 0, menu_lasergun1, menu_lasergun2, menu_lasergun3, 
                menu_lasergun4, menu_lasergun5, menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, 
                menu_lasergun10, lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7, lasergun8,
                lasergun9, lasergun10);

            click8 = CheckAllClickWhenClickVirtual(click8, 1, 0, menu_testlagun1, menu_testlagun2, menu_testlagun3, 
                menu_testlagun4, menu_testlagun5, menu_testlagun6, menu_testlagun7, menu_testlagun8, menu_testlagun9, 
                menu_testlagun10, Testlagun1, Testlagun2, Testlagun3, Testlagun4, Testlagun5, Testlagun6, Testlagun7, 
                Testlagun8, Testlagun9, Testlagun10);
            // SetClickZero and the price-menu reset run after every family's counter has been
            // written back.
            SetClickZero();
            SetDisiableMenuPrice();
            icon_ok_upgrade.SetActive(false);
            // menu_price_150 and icon_ok_upgrade are hidden directly here, on top of
            // SetDisiableMenuPrice, so a pending upgrade confirmation from an earlier tap does not
            // stay on screen.
            menu_price_150.SetActive(false);
        }
        // The tag string picks the menu entry this call reacts to, and click1 is the minigun
        // counter as it stands after the branches above. The six 0/1 integers act as one-hot
        // flags, with minigun first. The five other level-1 slot towers are passed after the
        // flags. The build cost is 100 gold, and the single true among the six booleans marks the
        // minigun.
        ClickMenuOutTroop(hit, "menu_minigun1", click1, 1, 2, color, delay, active_slot1.transform.position.x, 
            active_slot1.transform.position.y, minigun1, circle2, icon_ok, 1, 0, 0, 0, 0, 0, shootice1, firegun1, rocketgun1,
            lasergun1, Testlagun1, hint_panel_minigun, hint_panel_firegun, hint_panel_shootice, ManagerOurTroops,
             menu_mainpanel1, active_slot1, Virtual1, gold, txtGold, 100, true, false, false, false, false, false, 1.8f, 1.8f,
             1.4f, 0.7f);

        // The firegun uses counter click2 and a cost of 120. Its one-hot flag sits in second
        // position, and the five other towers are passed in a different order from the minigun
        // call.
        ClickMenuOutTroop(hit, "menu_firegun1", click2, 1, 2, color, delay, active_slot1.transform.position.x, 
            active_slot1.transform.position.y, firegun1, circle2, icon_ok, 0, 1, 0, 0, 0, 0, shootice1, minigun1, rocketgun1,
            Testlagun1, lasergun1, hint_panel_firegun, hint_panel_minigun, hint_panel_shootice, ManagerOurTroops,
             menu_mainpanel1, active_slot1, Virtual1, gold, txtGold, 120, false, true, false, false, false, false, 1.8f, 1.8f,
             1.4f, 0.7f);

        // The icegun tower is placed 0.1 higher than the slot's centre and costs 90. It uses
        // click3 and the third flag.
        ClickMenuOutTroop(hit, "menu_icegun1", click3, 1, 2, color, delay, active_slot1.transform.position.x,
            active_slot1.transform.position.y + 0.1f , shootice1, circle2, icon_ok, 0, 0, 1, 0, 0, 0, firegun1, minigun1, rocketgun1,
            Testlagun1, lasergun1, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun, ManagerOurTroops, menu_mainpanel1,
             active_slot1, Virtual1, gold, txtGold, 90, false, false, true, false, false, false, 1.8f, 1.8f, 1.4f, 0.7f);

        // The rocketgun is also raised 0.1 and costs 80. Its first size value is 2.4 instead of
        // the 1.8 used by the minigun, firegun and icegun.
        ClickMenuOutTroop(hit, "menu_rocketgun1", click6, 1, 2, color, delay, active_slot1.transform.position.x, 
            active_slot1.transform.position.y + 0.1f, rocketgun1, circle2, icon_ok, 0, 0, 0, 1, 0, 0, firegun1, minigun1, 
            shootice1, lasergun1, Testlagun1, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun, ManagerOurTroops,
             menu_mainpanel1, active_slot1, Virtual1, gold, txtGold, 80, false, false, false, true, false, false, 2.4f, 1.8f,
             1.4f, 0.7f);

        // The lasergun is raised 0.3, costs 150 and uses the size values 2, 2, 1.6 and 0.8.
        ClickMenuOutTroop(hit, "menu_lasergun1", click7, 1, 2, color, delay, active_slot1.transform.position.x,
            active_slot1.transform.position.y + 0.3f, lasergun1, circle2, icon_ok, 0, 0, 0, 0, 1, 0, firegun1, minigun1, shootice1, 
            rocketgun1, Testlagun1, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun, ManagerOurTroops, menu_mainpanel1,
             active_slot1, Virtual1, gold, txtGold, 150, false, false, false, false, true, false, 2f, 2f, 1.6f, 0.8f);

        // The testlagun sits at the slot's centre, costs 110, uses click8 and sets the last flag.
        ClickMenuOutTroop(hit, "menu_testlagun1", click8, 1, 2, color, delay, active_slot1.transform.position.x, 
            active_slot1.transform.position.y, Testlagun1, circle2, icon_ok, 0, 0, 0, 0, 0, 1, firegun1, minigun1, shootice1, 
            rocketgun1, lasergun1, hint_panel_shootice, hint_panel_minigun, hint_panel_firegun, ManagerOurTroops, menu_mainpanel1,
             active_slot1, Virtual1, gold, txtGold, 110, false, false, false, false, false, true, 2f, 2f, 1.4f, 0.7f);

        // virtual1 is the object tapped once a tower stands on slot 1. This branch clears the
        // build selections and opens the upgrade menu instead.
        if (hit.collider != null && hit.transform.tag == "virtual1")
        {
            // These are the same six counter resets as in the empty-tap branch, so build menus
            // from any slot cannot stay selected while the upgrade menu is open.
            click1 = CheckAllClickWhenClickVirtual(click1, 1, 0, menu_minigun1, menu_minigun2, menu_minigun3, 
                menu_minigun4, menu_minigun5, menu_minigun6, menu_minigun7, menu_minigun8, menu_minigun9, menu_minigun10, 
                minigun1, minigun2, minigun3, minigun4, minigun5, minigun6, minigun7, minigun8, minigun9, minigun10);

            click2 = CheckAllClickWhenClickVirtual(click2, 1, 0, menu_firegun1, menu_firegun2, menu_firegun3, menu_firegun4,
                menu_firegun5, menu_firegun6, menu_firegun7, menu_firegun8, menu_firegun9, menu_firegun10, firegun1, 
                firegun2, firegun3, firegun4, firegun5, firegun6, firegun7, firegun8, firegun9, firegun10);

            click3 = CheckAllClickWhenClickVirtual(click3, 1, 0, menu_icegun1, menu_icegun2, menu_icegun3, menu_icegun4,
                menu_icegun5, menu_icegun6, menu_icegun7, menu_icegun8, menu_icegun9, menu_icegun10, shootice1, shootice2,
                shootice3, shootice4, shootice5, shootice6, shootice7, shootice8, shootice9, shootice10);

            click6 = CheckAllClickWhenClickVirtual(click6, 1, 0, menu_rocketgun1, menu_rocketgun2, menu_rocketgun3,
                menu_rocketgun4, menu_rocketgun5, menu_rocketgun6, menu_rocketgun7, menu_rocketgun8, menu_rocketgun9,
                menu_rocketgun10, rocketgun1, rocketgun2, rocketgun3, rocketgun4, rocketgun5, rocketgun6, rocketgun7,
                rocketgun8, rocketgun9, rocketgun10);

            click7 = CheckAllClickWhenClickVirtual(click7, 1, 0, menu_lasergun1, menu_lasergun2, menu_lasergun3, 
                menu_lasergun4, menu_lasergun5, menu_lasergun6, menu_lasergun7, menu_lasergun8, menu_lasergun9, 
                menu_lasergun10, lasergun1, lasergun2, lasergun3, lasergun4, lasergun5, lasergun6, lasergun7, lasergun8,
                lasergun9, lasergun10);

            click8 = CheckAllClickWhenClickVirtual(click8, 1, 0, menu_testlagun1, menu_testlagun2, menu_testlagun3,
                menu_testlagun4, menu_testlagun5, menu_testlagun6, menu_testlagun7, menu_testlagun8, menu_testlagun9,
                menu_testlagun10, Testlagun1, Testlagun2, Testlagun3, Testlagun4, Testlagun5, Testlagun6, Testlagun7,
                Testlagun8, Testlagun9, Testlagun10);

            SetCircle();
            HideMenuUpgrades();
            SetDisiableMenuPanel();
            // The upgrade menu is placed at slot 1's own position, not at the hit object's
            // position, with size 1.4 and z = -4.
            SetMenuMainPanels(0, 0, 0, delay, 1.4f, 1.4f, 0, active_slot1.transform.position.x,
                active_slot1.transform.position.y, -4, menu_upgrade);

            // The first six checks use each family's level-1-to-2 price: minigun 150, firegun 170,
            // icegun 140, rocketgun 130, lasergun 200 and testlagun 160. Each check names the
            // tower object whose state it is judged by, the price marker to show and the shared
            // upgrade child and disabled objects.
            CheckGoldWhenClickVirtualUpgrade(minigun1, menu_price_150, menu_upgrade1_chil,
                gold, 150, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun1, menu_price_170, menu_upgrade1_chil,
                gold, 170, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(shootice1, menu_price_140, menu_upgrade1_chil,
                gold, 140, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun1, menu_price_130, menu_upgrade1_chil,
                gold, 130, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun1, menu_price_200, menu_upgrade1_chil,
                gold, 200, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(Testlagun1, menu_price_160, menu_upgrade1_chil,
                gold, 160, menu_upgrade1_dis);

            // Each level-2-to-3 price is the level-1 price plus 60: 150 → 210, 170 → 230, 140 →
            // 200, 130 → 190, 200 → 260, 160 → 220. The icegun lv2 reuses menu_price_200 because
            // its price equals the lasergun's level-1 price.
            CheckGoldWhenClickVirtualUpgrade(minigun1lv2, menu_price_210, menu_upgrade1_chil,
                gold, 210, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(firegun1lv2, menu_price_230, menu_upgrade1_chil,
                gold, 230, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(icegun1lv2, menu_price_200, menu_upgrade1_chil,
                gold, 200, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(rocketgun1lv2, menu_price_190, menu_upgrade1_chil
                , gold, 190, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(lasergun1lv2, menu_price_260, menu_upgrade1_chil,
                gold, 260, menu_upgrade1_dis);
            CheckGoldWhenClickVirtualUpgrade(testlagun1lv2, menu_price_220, menu_upgrade1_chil,
                gold, 220, menu_upgrade1_dis);

        }

        // This call receives the menu_lock tag, the slot's six level-1 tower names (icegun as
        // "ShotIce1") and menu_upgrade.
        SetAllObjDisiable(hit, "menu_lock", "minigun1", "firegun1", "ShotIce1", "rocketgun1", "lasergun1", "testlagun1",
            menu_upgrade);
        // Sale values follow the same family order as the build costs and are each 15 less than
        // the build cost: 100 → 85, 120 → 105, 90 → 75, 80 → 65, 150 → 135, 110 → 95. All three
        // levels of every family are passed, together with the isActive flags.
        ClickSells(hit, "menu_sell", minigun1, minigun1lv2, minigun1lv3, firegun1, firegun1lv2, firegun1lv3, shootice1,
            icegun1lv2, icegun1lv3, rocketgun1, rocketgun1lv2, rocketgun1lv3, lasergun1, lasergun1lv2,
            lasergun1lv3, Testlagun1, testlagun1lv2, testlagun1lv3, active_slot1, menu_upgrade, Virtual1, circle2, gold, txtGold,
            85, 105, 75, 65, 135, 95, isActiveMinigun, isActiveFireGun, isActiveShootIce, isActiveRocketGun, isActiveLaserGun, isActiveTestlagun);

        // An upgrade takes two taps on menu_upgrade1. The first shows a confirmation icon and the
        // second carries out the upgrade.
        if (hit.collider != null && hit.transform.tag == "menu_upgrade1")
        {
            // click_upgrade is never reset in this method. Once it passes 2, further taps here
            // match neither check and do nothing.
            click_upgrade++;
            if(click_upgrade == 1)
            {
                icon_ok_upgrade.SetActive(true);
                // The icon is placed at the tapped entry's x and y with z forced to 0.
                icon_ok_upgrade.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, 0);
            }
            if (click_upgrade == 2)
            {
                // Only the level-1 prices are passed in. Click2Upgrade adds 60 itself for a lv2 to
                // lv3 step, which matches the prices checked in the virtual1 branch.
                Click2Upgrade(minigun1, minigun1lv2, minigun1lv3, firegun1, firegun1lv2, firegun1lv3, shootice1,
                    icegun1lv2, icegun1lv3, rocketgun1, rocketgun1lv2, rocketgun1lv3, lasergun1, lasergun1lv2,
                    lasergun1lv3, Testlagun1, testlagun1lv2, testlagun1lv3, gold, txtGold, 150, 170, 140, 130, 200, 160, active_slot1, menu_upgrade,
                    icon_ok_upgrade, menu_price_150, menu_price_170, menu_price_140, menu_price_130, menu_price_200, menu_price_160);

            }

        }
    }

    /// <summary>
    /// Moves each tower family on the slot one level up. The arguments are given per family as
    /// level-1, level-2 and level-3 objects, then the gold value, its text, the six level-1 prices,
    /// the slot, the upgrade menu, the confirmation icon and one price marker per family.
    /// </summary>
    void Click2Upgrade(GameObject mg, GameObject mglv2, GameObject mglv3, GameObject fg, GameObject fglv2,
        GameObject fglv3, GameObject ig, GameObject iglv2,
        GameObject iglv3, GameObject rg, GameObject rglv2, GameObject rglv3, GameObject lg, GameObject lglv2,
        GameObject lglv3, GameObject tg, GameObject tglv2, GameObject tglv3, 
        int golds, Text textGold, int valuesMinis, int valuesFires, int valuesIces, int valuesRockets, int valuesLasers, int valuesTestlas, GameObject activeSlot,
        GameObject mn_ug, GameObject iconUp, GameObject mu_price_mini, GameObject mu_price_fire, GameObject mu_price_ice,
        GameObject mu_price_rocket, GameObject mu_price_laser, GameObject mu_price_testla)
    {
        // Because of the if / else if, a family takes at most one step per call: level 1 → 2 if
        // the base object is active, otherwise 2 → 3 if lv2 is active. When only lv3 is active no
        // call is made.
        if (mg.activeInHierarchy)
        {
            // The first argument is the object to be shown next and the object after the slot's y
            // is the one being replaced. Here that is mglv2 and mg at the plain slot position.
            CheckClickUpgrade(mglv2, golds, textGold, valuesMinis, activeSlot.transform.position.x,
                activeSlot.transform.position.y, mg, mn_ug, iconUp, mu_price_mini);
        }
        else if (mglv2.activeInHierarchy)
        {
            // Level 2 → 3 costs the level-1 price plus 60. With valuesMinis = 150 this step asks
            // 210, the same value menu_price_210 was checked against when the menu opened.
            CheckClickUpgrade(mglv3, golds, textGold, valuesMinis+60, activeSlot.transform.position.x,
                activeSlot.transform.position.y, mglv2, mn_ug, iconUp, mu_price_mini);
        }

        // Each family is tested in its own if, not chained to the ones before, so every family
        // whose object is active on the slot gets its step in the same call.
        if (fg.activeInHierarchy)
        {
            CheckClickUpgrade(fglv2, golds, textGold, valuesFires, activeSlot.transform.position.x, activeSlot.transform.position.y + 0.1f, fg,
                mn_ug, iconUp, mu_price_fire);
        }
        else if (fglv2.activeInHierarchy)
        {
            // Position offsets differ by family and by level. For example, the firegun lv3 sits
            // 0.06 right and 0.18 up from the slot, while lv2 sits 0.1 up with no x shift.
            CheckClickUpgrade(fglv3, golds, textGold, valuesFires+60, activeSlot.transform.position.x + 0.06f, activeSlot.transform.position.y + 0.18f, fglv2,
                mn_ug, iconUp, mu_price_fire);
        }

        if (ig.activeInHierarchy)
        {
            // The icegun lv2 is raised 0.4 and the icegun lv3 only 0.25, so level 3 sits lower
            // than level 2.
            CheckClickUpgrade(iglv2, golds, textGold, valuesIces, activeSlot.transform.position.x, activeSlot.transform.position.y + 0.4f, ig,
                mn_ug, iconUp, mu_price_ice);
        }
        else if (iglv2.activeInHierarchy)
        {
            CheckClickUpgrade(iglv3, golds, textGold, valuesIces+60, activeSlot.transform.position.x - 0.02f, activeSlot.transform.position.y + 0.25f, iglv2,
                mn_ug, iconUp, mu_price_ice);
        }

        if (rg.activeInHierarchy)
        {
            // The rocketgun lv2 is shifted 0.08 left and 0.03 up. Its lv3 goes back to the plain
            // slot position.
            CheckClickUpgrade(rglv2, golds, textGold, valuesRockets, activeSlot.transform.position.x - 0.08f, activeSlot.transform.position.y + 0.03f, rg,
                mn_ug, iconUp, mu_price_rocket);
        }
        else if (rglv2.activeInHierarchy)
        {
            CheckClickUpgrade(rglv3, golds, textGold, valuesRockets+60, activeSlot.transform.position.x, activeSlot.transform.position.y, rglv2,
                mn_ug, iconUp, mu_price_rocket);
        }

        if (lg.activeInHierarchy)
        {
            // The lasergun lv2 sits 0.15 right and 0.35 up. Its lv3 sits 0.05 right and 0.28 up.
            CheckClickUpgrade(lglv2, golds, textGold, valuesLasers, activeSlot.transform.position.x + 0.15f, activeSlot.transform.position.y + 0.35f, lg,
                mn_ug, iconUp, mu_price_laser);
        }
        else if (lglv2.activeInHierarchy)
        {
            CheckClickUpgrade(lglv3, golds, textGold, valuesLasers+60, activeSlot.transform.position.x + 0.05f, activeSlot.transform.position.y + 0.28f, lglv2,
                mn_ug, iconUp, mu_price_laser);
        }

        if (tg.activeInHierarchy)
        {
            CheckClickUpgrade(tglv2, golds, textGold, valuesTestlas, activeSlot.transform.position.x, activeSlot.transform.position.y + 0.38f, tg, mn_ug,
                iconUp, mu_price_testla);
        }
        else if (tglv2.activeInHierarchy)
        {
            // The testlagun follows the same rule: level 2 → 3 costs valuesTestlas + 60, which is
            // 220 for the 160 passed from the menu_upgrade1 tap.
            CheckClickUpgrade(tglv3, golds, textGold, valuesTestlas + 60, activeSlot.transform.position.x , activeSlot.transform.position.y + 0.25f, tglv2, mn_ug,
                iconUp, mu_price_testla);
        }
        // Runs once after all six families have been handled, whether or not any upgrade step took
        // place.
        SetDisiableMenuPrice();
    }
}
