/*
 * Handles the gold and menu side of troop placement on the second map: reading and writing the
 * stored gold total, refreshing menus against it, and shrinking or hiding menus when a tap lands
 * on something. Gold is kept in PlayerPrefs under the key "gold", so each method that spends or
 * checks gold reads that key again rather than trusting its int parameter. Menus are hidden mostly
 * by tweening their scale to zero with DOTween, which leaves the objects active. Troop menus use a
 * two-tap flow in ClickMenuOutTroop: the first matching tap previews the tower and circle, and the
 * second pays and confirms.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ManagerActiveSlotMap2 : MonoBehaviour
{
    /// <summary>
    /// Closes the open menus when the raycast hit lands on an object with one of the listed troop,
    /// turret or vehicle tags.
    /// </summary>
    private void CheckHitOurTroops(Vector3 worldPoint, RaycastHit2D hit)
    {
        // Tags are compared as exact, case-sensitive strings, so each spelling in this list must
        // match the tag set on the object. A null collider fails every clause, so a tap on empty
        // space does nothing here.
        if (hit.collider != null && hit.transform.tag == "ShotIce1"
            || hit.collider != null && hit.transform.tag == "ShotIce2"
            || hit.collider != null && hit.transform.tag == "ShotIce3"
            || hit.collider != null && hit.transform.tag == "ShotIce4"
            || hit.collider != null && hit.transform.tag == "ShotIce5"
            || hit.collider != null && hit.transform.tag == "ShotIce6"
            || hit.collider != null && hit.transform.tag == "shootice7"
            || hit.collider != null && hit.transform.tag == "shootice8"
            || hit.collider != null && hit.transform.tag == "ShotIce9"
            || hit.collider != null && hit.transform.tag == "ShotIce10"
            || hit.collider != null && hit.transform.tag == "firegun1"
            || hit.collider != null && hit.transform.tag == "firegun2"
            || hit.collider != null && hit.transform.tag == "firegun3"
            || hit.collider != null && hit.transform.tag == "firegun4"
            || hit.collider != null && hit.transform.tag == "firegun5"
            || hit.collider != null && hit.transform.tag == "firegun6"
            || hit.collider != null && hit.transform.tag == "firegun7"
            || hit.collider != null && hit.transform.tag == "firegun8"
            || hit.collider != null && hit.transform.tag == "firegun9"
            || hit.collider != null && hit.transform.tag == "firegun10"
            || hit.collider != null && hit.transform.tag == "minigun1"
            || hit.collider != null && hit.transform.tag == "minigun2"
            || hit.collider != null && hit.transform.tag == "minigun3"
            || hit.collider != null && hit.transform.tag == "minigun4"
            || hit.collider != null && hit.transform.tag == "minigun5"
            || hit.collider != null && hit.transform.tag == "minigun6"
            || hit.collider != null && hit.transform.tag == "minigun7"
            || hit.collider != null && hit.transform.tag == "minigun8"
            || hit.collider != null && hit.transform.tag == "minigun9"
            || hit.collider != null && hit.transform.tag == "minigun10"
            || hit.collider != null && hit.transform.tag == "rocketgun1"
            || hit.collider != null && hit.transform.tag == "rocketgun2"
            || hit.collider != null && hit.transform.tag == "rocketgun3"
            || hit.collider != null && hit.transform.tag == "rocketgun4"
            || hit.collider != null && hit.transform.tag == "rocketgun5"
            || hit.collider != null && hit.transform.tag == "rocketgun6"
            || hit.collider != null && hit.transform.tag == "rocketgun7"
            || hit.collider != null && hit.transform.tag == "rocketgun8"
            || hit.collider != null && hit.transform.tag == "rocketgun9"
            || hit.collider != null && hit.transform.tag == "rocketgun10"
            || hit.collider != null && hit.transform.tag == "lasergun1"
            || hit.collider != null && hit.transform.tag == "lasergun2"
            || hit.collider != null && hit.transform.tag == "lasergun3"
            || hit.collider != null && hit.transform.tag == "lasergun4"
            || hit.collider != null && hit.transform.tag == "lasergun5"
            || hit.collider != null && hit.transform.tag == "lasergun6"
            || hit.collider != null && hit.transform.tag == "lasergun7"
            || hit.collider != null && hit.transform.tag == "lasergun8"
            || hit.collider != null && hit.transform.tag == "lasergun9"
            || hit.collider != null && hit.transform.tag == "lasergun10"
            || hit.collider != null && hit.transform.tag == "testlagun1"
            || hit.collider != null && hit.transform.tag == "testlagun2"
            || hit.collider != null && hit.transform.tag == "testlagun3"
            || hit.collider != null && hit.transform.tag == "testlagun4"
            || hit.collider != null && hit.transform.tag == "testlagun5"
            || hit.collider != null && hit.transform.tag == "testlagun6"
            || hit.collider != null && hit.transform.tag == "testlagun7"
            || hit.collider != null && hit.transform.tag == "testlagun8"
            || hit.collider != null && hit.transform.tag == "testlagun9"
            || hit.collider != null && hit.transform.tag == "testlagun10"
            || hit.collider != null && hit.transform.tag == "soldiermap2"
            || hit.collider != null && hit.transform.tag == "moto"
            || hit.collider != null && hit.transform.tag == "herodesant"
            || hit.collider != null && hit.transform.tag == "helicopter"
            || hit.collider != null && hit.transform.tag == "doctor"
            || hit.collider != null && hit.transform.tag == "tank"
            || hit.collider != null && hit.transform.tag == "ship"
            || hit.collider != null && hit.transform.tag == "dron"
            || hit.collider != null && hit.transform.tag == "Desant"
            || hit.collider != null && hit.transform.tag == "soldier"
            || hit.collider != null && hit.transform.tag == "EnemyJeep"
            || hit.collider != null && hit.transform.tag == "soldier2")
        {
            // Shrinks the main menu panels, then calls SetCircle and hides the hint panel, in that
            // order.
            SetDoScaleMainMenu();
            SetCircle();
            SetHintPanelDisiable();

        }

    }
    /// <summary>
    /// Reloads gold from PlayerPrefs, shows it in txtGold, and refreshes each troop menu against
    /// it.
    /// </summary>
    private void CheckGold()
    {
        // A missing "gold" key reads as 0, so a new player starts this check with no gold.
        gold = PlayerPrefs.GetInt("gold");
        if (txtGold != null)
        {
            txtGold.text = gold + "";
        }

        // Each call gets the same gold total plus a threshold and a pair of menu lists for one
        // troop type. The thresholds run from 80 for rocket guns to 150 for laser guns.
        CheckGoldsAllOutTroop(gold, 150, listMenuLasergun, listMenuLasergunDis);
        CheckGoldsAllOutTroop(gold, 120, listMenuFiregun, listMenuFiregunDis);
        CheckGoldsAllOutTroop(gold, 100, listMenuMinigun, listMenuMinigunDis);
        CheckGoldsAllOutTroop(gold, 90, listMenuIcegun, listMenuIcegunDis);
        CheckGoldsAllOutTroop(gold, 80, listMenuRocketgun, listMenuRocketgunDis);
        CheckGoldsAllOutTroop(gold, 110, listMenuTestlagun, listMenuTestlagunDis);

    }
    /// <summary>
    /// Coroutine that waits 0.6 seconds of scaled game time and then turns Emptytouch off. If
    /// timeScale is 0, the wait never ends.
    /// </summary>
    IEnumerator ActiveEmptytouch()
    {
        yield return new WaitForSeconds(0.6f);

            Emptytouch.SetActive(false);
    }

    /// <summary>
    /// Tweens every main menu panel to zero scale over 0.5 seconds. The panels stay active, so the
    /// caller must scale them back up to show them again.
    /// </summary>
    private void SetDoScaleMainMenu()
    {
        for (int i = 0; i < listMainMenuPanel.Count; i++)
        {
            listMainMenuPanel[i].transform.DOScale(new Vector3(0, 0, 0), 0.5f);
        }
    }
    /// <summary>
    /// Same as SetDoScaleMenuUpgrade's counterpart for the main menu, but applied to each entry in
    /// listMenuUpgrade.
    /// </summary>
    private void SetDoScaleMenuUpgrade()
    {
        for (int i = 0; i < listMenuUpgrade.Count; i++)
        {
            listMenuUpgrade[i].transform.DOScale(new Vector3(0, 0, 0), 0.5f);
        }
    }
    /// <summary>
    /// Subtracts decreased from the stored gold, shows the new total, and writes it back. The golds
    /// argument is replaced by the stored value before use. For example, stored 300 and decreased
    /// 120 give 180 in both the text and PlayerPrefs. No lower bound is checked, so the total can
    /// go negative.
    /// </summary>
    private void SetGolds(int golds, Text textGold, int decreased)
    {
        golds = PlayerPrefs.GetInt("gold");
        golds = golds - decreased;
        textGold.text = golds + "";
        PlayerPrefs.SetInt("gold", golds);
    }

    /// <summary>
    /// Adds increased to the stored gold and saves it, but only when isVariable is true. For
    /// example, stored 50 and increased 30 give 80.
    /// </summary>
    private void SetGolds2(int golds, Text textGold, int increased, bool isVariable)
    {
        if (isVariable == true)
        {
            golds = PlayerPrefs.GetInt("gold");
            golds = golds + increased;
            textGold.text = golds + "";
            PlayerPrefs.SetInt("gold", golds);
            isVariable = false;
        }
    }
    /// <summary>
    /// When the hit object's tag equals tags, calls SetCircle and shrinks Objs to zero scale over
    /// the shared delay field.
    /// </summary>
    private void SetObjDisiable(RaycastHit2D hits, string tags, GameObject Objs)
    {
        if (hits.collider != null && hits.transform.tag == tags)
        {
            SetCircle();
            Objs.gameObject.transform.DOScale(new Vector3(0, 0, 0), delay);
        }
    }
    /// <summary>
    /// Runs SetObjDisiable for seven tags against the same object. If more than one tag matches,
    /// the shrink tween is started more than once on mu.
    /// </summary>
    private void SetAllObjDisiable(RaycastHit2D hits, string tag1, string tag2, string tag3, string tag4, string tag5, string tag6, string tag7, GameObject mu)
    {
        SetObjDisiable(hits, tag1, mu);
        SetObjDisiable(hits, tag2, mu);
        SetObjDisiable(hits, tag3, mu);
        SetObjDisiable(hits, tag4, mu);
        SetObjDisiable(hits, tag5, mu);
        SetObjDisiable(hits, tag6, mu);
        SetObjDisiable(hits, tag7, mu);
    }

    /// <summary>
    /// Two-stage tap handler for one troop menu. click11 is increased by one, then compared with
    /// click22 for the preview stage and with click33 for the purchase stage. For example, click11
    /// = 0, click22 = 1 and click33 = 2 run the preview. Because click11 is passed by value, the
    /// increase does not reach the caller.
    /// </summary>
    private void ClickMenuOutTroop(RaycastHit2D hits, string tags, int click11, int click22, int click33,
        float colors, float delays, float xPos, float yPos, GameObject tower, GameObject circle, GameObject io,
        int c1, int c2, int c3, int c6, int c7, int c8,
        GameObject obj1, GameObject obj2, GameObject obj3, GameObject obj4, GameObject obj5,
        GameObject hintMini, GameObject hintFire, GameObject hintIce,
        GameObject managerOutTroop, GameObject mainmenupanel, GameObject activeSlot, GameObject vt,
        int golds, Text textGold, int value,
        bool isMinis, bool isFires, bool isIces, bool isRockets, bool isLasers, bool isTestlas,
        float xScaleTower,float yScaleTower, float xScaleCircle, float yScaleCircle)
    {
        // Only acts when the collider was hit and the tag matches tags.
        if (hits.collider != null && hit.transform.tag == tags)
        {
            click11 += 1;

            if (click11 == click22)
            {
                // Places the tower and its range circle at (xPos, yPos) with their own scales, and
                // moves io onto the tapped object's position at scale 1.
                SetCircle2(colors, xScaleTower, yScaleTower, delays, xPos, yPos, 0, tower);
                SetCircle2(colors, xScaleCircle, yScaleCircle, delays, xPos, yPos, 0, circle);
                SetCircle2(1, 1, 1, delays, hits.transform.position.x, hits.transform.position.y, 0, io);
                SetClick0(c1, c2, c3, c6, c7, c8);
                DisiableOutTroops(obj1, obj2, obj3, obj4, obj5);
                DisiableOutTroops2(hintFire, hintFire, hintFire, hintIce, hintIce, hintIce, hintMini);
                // Puts the hint 4.6 units to the left of the slot, at z -16.
                hintMini.transform.position = new Vector3(xPos - 4.6f, yPos, -16f);
            }
            if (click11 == click33)
            {
                // Purchase stage: plays the second click sound, enables the placement manager, and
                // sets the tower at z -1. It then hides the menu, slot and hint objects and resets
                // the click counters. Only after that does it deduct value from the stored gold
                // and set the troop-type flags.
                audio_click[1].Play();
                managerOutTroop.SetActive(true);
                SetCircle2(1, xScaleTower, yScaleTower, delays, xPos, yPos, -1, tower);
                SetCircle();
                DisiableOutTroops2(mainmenupanel, activeSlot, io, hintMini, icon_ok, icon_ok, vt);
                SetClickZero();
                SetGolds(golds, textGold, value);
                SetBoolActiveOutTroops(isMinis, isFires, isIces, isRockets, isLasers, isTestlas);
            }
        }
    }
    /// <summary>
    /// Works only while obj is active in the hierarchy. Shows the price panel 0.04 right of and
    /// 0.75 above the upgrade menu, growing it from zero to 1.4 scale over delay + 0.2 seconds.
    /// </summary>
    private void CheckGoldWhenClickVirtualUpgrade(GameObject obj, GameObject mn_prices, GameObject mn_upgrades, int gold1, int gold2, GameObject mn_upgrade_dis)
    {
        if (obj.activeInHierarchy)
        {
            mn_prices.SetActive(true);
            mn_prices.transform.position = new Vector3(mn_upgrades.transform.position.x + 0.04f, mn_upgrades.transform.position.y + 0.75f, 0);
            mn_prices.transform.localScale = new Vector3(0, 0, 0);
            mn_prices.transform.DOScale(new Vector3(1.4f, 1.4f, 0), delay + 0.2f);
            // The stored gold replaces gold1. The disabled overlay shows only when gold is
            // strictly below gold2. For example, 100 against 150 shows it, and exactly 150 hides
            // it.
            gold1 = PlayerPrefs.GetInt("gold");
            if (gold1 < gold2)
            {
                mn_upgrade_dis.SetActive(true);
            }
            else
            {
                mn_upgrade_dis.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Completes an upgrade: charges values from stored gold, then activates obj1 at (xPos, yPos,
    /// 0).
    /// </summary>
    private void CheckClickUpgrade(GameObject obj1, int golds, Text textGold, int values, float xPos, float yPos, GameObject tower,
        GameObject mn_ug, GameObject icon_ok, GameObject mu_price
       )
    {
        SetGolds(golds, textGold, values);
        obj1.SetActive(true);
        obj1.transform.position = new Vector3(xPos, yPos, 0);
        // Resets the upgrade tap counter so the next upgrade starts again from zero taps.
        click_upgrade = 0;
        // Hides the tower menu, the upgrade menu, the confirm icon and the price panel. mu_price
        // is passed twice to fill the fifth slot.
        DisiableOutTroops(tower, mn_ug, icon_ok, mu_price, mu_price);
    }

}
