/*
 * Runs a tap-driven build menu for six turret slots. Each press becomes one 2D point raycast, and
 * the hit goes in turn to six per-slot handlers and then to a handler for unit taps. Every frame
 * the gold count is reloaded from PlayerPrefs to grey out buy buttons the player can't afford.
 * Buying takes two taps on the same turret button, counted in three counters shared by all slots:
 * the first tap shows a translucent preview, the second builds the turret and deducts gold. A
 * built slot trades its marker for a tap target that opens an upgrade menu whose sell button
 * refunds gold.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ManagerActiveSlot : MonoBehaviour
{
    /// <summary>
    /// Activated in each of the eighteen build branches (six slots times three turret types).
    /// Nothing in this class deactivates it, so after the first build it stays active.
    /// </summary>
    public GameObject ManagerOurTroops;
    /// <summary>
    /// Marker that appears at the tapped world point when ActiveSlot1 treats a tap as empty.
    /// ActiveEmptytouch hides it again 0.6 seconds later.
    /// </summary>
    public GameObject Emptytouch;
    /// <summary>
    /// Buy panels, one per slot, each opened by tapping that slot's marker. Opening one deactivates
    /// the other five, and a build deactivates its own. SetDoScaleMainMenu only tweens them to zero
    /// scale, which leaves them active.
    /// </summary>
    public GameObject menu_mainpanel1;
    public GameObject menu_mainpanel2;
    public GameObject menu_mainpanel3;
    public GameObject menu_mainpanel4;
    public GameObject menu_mainpanel5;
    public GameObject menu_mainpanel6;
    /// <summary>
    /// Minigun object for each slot. The same object is the translucent preview after the first tap
    /// and the built turret after the second, so its active state alone doesn't tell which. The
    /// slot marker's state does: see active_slot1.
    /// </summary>
    public GameObject minigun1;
    public GameObject minigun2;
    public GameObject minigun3;
    public GameObject minigun4;
    public GameObject minigun5;
    public GameObject minigun6;
    /// <summary>
    /// Range circles, one per slot. Each shows at preview alpha during a preview and again when the
    /// slot's upgrade menu opens. SetCircle tweens all six to zero scale without deactivating them.
    /// </summary>
    public GameObject circle1;
    public GameObject circle2;
    public GameObject circle3;
    public GameObject circle4;
    public GameObject circle5;
    public GameObject circle6;
    /// <summary>
    /// Fire turret object for each slot, used as both preview and built turret, like the miniguns.
    /// </summary>
    public GameObject firegun1;
    public GameObject firegun2;
    public GameObject firegun3;
    public GameObject firegun4;
    public GameObject firegun5;
    public GameObject firegun6;
    /// <summary>
    /// Ice turret object for each slot, used the same way as the miniguns and fire turrets.
    /// </summary>
    public GameObject shootice1;
    public GameObject shootice2;
    public GameObject shootice3;
    public GameObject shootice4;
    public GameObject shootice5;
    public GameObject shootice6;
    /// <summary>
    /// Confirm icons, one per slot, with icon_ok belonging to slot 1. During a preview the icon
    /// sits on the tapped buy button, where the confirming second tap lands. A build or an empty
    /// tap hides it.
    /// </summary>
    public GameObject icon_ok;
    public GameObject icon_ok2;
    public GameObject icon_ok3;
    public GameObject icon_ok4;
    public GameObject icon_ok5;
    public GameObject icon_ok6;
    /// <summary>
    /// Tappable slot markers. An active marker means the slot holds no built turret: a build
    /// deactivates it and a sell activates it again. The preview cleanup expressions rely on this
    /// to tell a preview (marker active) from a built turret (marker inactive).
    /// </summary>
    public GameObject active_slot1;
    public GameObject active_slot2;
    public GameObject active_slot3;
    public GameObject active_slot4;
    public GameObject active_slot5;
    public GameObject active_slot6;
    /// <summary>
    /// Tap targets, activated when their slot is built and deactivated when it is sold. Tapping one
    /// (tags virtual1 to virtual6) opens that slot's upgrade menu.
    /// </summary>
    public GameObject Virtual1;
    public GameObject Virtual2;
    public GameObject Virtual3;
    public GameObject Virtual4;
    public GameObject Virtual5;
    public GameObject Virtual6;
    /// <summary>
    /// Upgrade menus, one per slot, opened from the slot's tap target. Their lock and sell buttons
    /// are handled by the matching ActiveSlot method through tags such as menu_lock2 and
    /// menu_sell2.
    /// </summary>
    public GameObject menu_upgrade;
    public GameObject menu_upgrade2;
    public GameObject menu_upgrade3;
    public GameObject menu_upgrade4;
    public GameObject menu_upgrade5;
    public GameObject menu_upgrade6;
    /// <summary>
    /// Greyed and live buy buttons come in pairs, one pair per slot and turret type. Every frame
    /// CheckGold activates exactly one of each pair according to the gold count.
    /// </summary>
    public GameObject menu_firegun1_dis;
    public GameObject menu_firegun2_dis;
    public GameObject menu_firegun3_dis;
    public GameObject menu_firegun4_dis;
    public GameObject menu_firegun5_dis;
    public GameObject menu_firegun6_dis;
    public GameObject menu_firegun1;
    public GameObject menu_firegun2;
    public GameObject menu_firegun3;
    public GameObject menu_firegun4;
    public GameObject menu_firegun5;
    public GameObject menu_firegun6;
    public GameObject menu_minigun1_dis;
    public GameObject menu_minigun2_dis;
    public GameObject menu_minigun3_dis;
    public GameObject menu_minigun4_dis;
    public GameObject menu_minigun5_dis;
    public GameObject menu_minigun6_dis;
    public GameObject menu_minigun1;
    public GameObject menu_minigun2;
    public GameObject menu_minigun3;
    public GameObject menu_minigun4;
    public GameObject menu_minigun5;
    public GameObject menu_minigun6;
    public GameObject menu_icegun1_dis;
    public GameObject menu_icegun2_dis;
    public GameObject menu_icegun3_dis;
    public GameObject menu_icegun4_dis;
    public GameObject menu_icegun5_dis;
    public GameObject menu_icegun6_dis;
    public GameObject menu_icegun1;
    public GameObject menu_icegun2;
    public GameObject menu_icegun3;
    public GameObject menu_icegun4;
    public GameObject menu_icegun5;
    public GameObject menu_icegun6;

    /// <summary>
    /// Tap counters for the two-tap buy: click1 counts minigun taps, click2 fire turret taps and
    /// click3 ice turret taps. Each is shared by all six slots rather than kept per slot. A value
    /// of 1 means a preview is standing somewhere; 2 triggers a build and a reset to 0.
    /// </summary>
    private int click1;
    private int click2;
    private int click3;

    /// <summary>
    /// Gold label. Each purchase and refund rewrites it, and CheckGold rewrites it again every
    /// frame from PlayerPrefs.
    /// </summary>
    public Text txtGold;

    /// <summary>
    /// Working copy of the gold count. The PlayerPrefs key "gold" holds the value every purchase
    /// and refund reads before changing and writes back afterwards. CheckGold reloads this field
    /// from the key every frame.
    /// </summary>
    public int gold;
    /// <summary>
    /// Only one of these three flags is true after any purchase, and it records the type bought
    /// most recently on any slot. Each sell handler sets them again from the turret standing on
    /// its own slot, so the refund follows that turret, not the last purchase.
    /// </summary>
    bool isActiveMinigun;
    bool isActiveFireGun;
    bool isActiveShootIce;
    /// <summary>
    /// All AudioSources on this object, fetched once in InitializationValues. Index 0 plays when a
    /// slot marker is tapped and index 1 plays on a build, so the object needs at least two
    /// sources.
    /// </summary>
    AudioSource[] audio_click;
    /// <summary>
    /// Duration in seconds of most scale tweens, set to 0.35 in InitializationValues. Some close
    /// tweens use a fixed 0.5 instead.
    /// </summary>
    float delay;
    /// <summary>
    /// Alpha used for the translucent preview sprites of turrets and range circles on every slot.
    /// It is set to 0.75 in InitializationValues.
    /// </summary>
    float color;

    /// <summary>
    /// One hint panel per turret type, shared by all slots. A preview moves the matching panel
    /// beside the slot it belongs to and hides the other two. A build, a marker tap or an empty tap
    /// hides them.
    /// </summary>
    public GameObject hint_panel_minigun;
    public GameObject hint_panel_firegun;
    public GameObject hint_panel_shootice;

    /// <summary>
    /// Unity calls Start before this object's first Update, so the counters, gold, audio sources
    /// and tween settings are ready before any tap is handled.
    /// </summary>
    void Start()
    {
        InitializationValues();
    }

    /// <summary>
    /// Whether or not the key exists, both branches leave the gold field, the label and the "gold"
    /// key at 375. A game session therefore begins with 375 gold regardless of what was stored
    /// before.
    /// </summary>
    void InitializationValues()
    {
        SetClickZero();

        if(PlayerPrefs.HasKey("gold"))
        {
           PlayerPrefs.DeleteKey("gold");
            gold = 375;
            txtGold.text = gold + "";
            PlayerPrefs.SetInt("gold", gold);
        }
        else
        {
            gold = 375;
            txtGold.text = gold + "";
            PlayerPrefs.SetInt("gold", gold);
        }
        // Fetched once here and indexed by Update's handlers; fewer than two sources would make
        // the first marker tap or the first build throw.
        audio_click = gameObject.GetComponents<AudioSource>();
        delay = 0.35f;
        color = 0.75f;
    }

    /// <summary>
    /// Zeroes all three tap counters. It runs at start, after each build on slots 2 to 6, and on
    /// every tap on nothing through ActiveSlot2.
    /// </summary>
    void SetClickZero()
    {
        click1 = 0;
        click2 = 0;
        click3 = 0;
    }

    /// <summary>
    /// Reads input only on the frame the primary button goes down, so holding the press handles a
    /// tap once. CheckGold runs on every frame regardless.
    /// </summary>
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // The screen position converted to world space. The 2D raycast uses only its x and y,
            // and the Vector2 parameters of ActiveSlot2 to ActiveSlot6 drop z on the implicit
            // conversion.
            Vector3 worldPoint  = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero direction turns the raycast into a point test. It reports the collider under
            // the tapped point, or a hit whose collider is null when there is none. Every handler
            // checks hit.collider before reading hit.transform, because the transform of an empty
            // hit can't be read.
            RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);

            // All six slot handlers see the same hit in this fixed order, and more than one can
            // react to a single tap. The order matters on an empty tap: ActiveSlot1 first hides
            // previews for any counter still at 1, and only then does ActiveSlot2 zero the
            // counters.
            ActiveSlot1(worldPoint, hit);
            ActiveSlot2(worldPoint, hit);
            ActiveSlot3(worldPoint, hit);
            ActiveSlot4(worldPoint, hit);
            ActiveSlot5(worldPoint, hit);
            ActiveSlot6(worldPoint, hit);
            // Runs after the slot handlers on every press. It acts only on turret and unit tags,
            // never on slot markers or menu buttons.
            CheckHitOurTroops(worldPoint, hit);
        }

        // Runs every frame, not only on taps, so the buy buttons follow any change to the "gold"
        // key on the next frame.
        CheckGold();
    }

    /// <summary>
    /// Closes every buy panel and range circle when a turret or one of the listed unit tags is
    /// tapped. Because &amp;&amp; binds tighter than ||, each line is its own null-guarded test, so
    /// a tap on nothing never reads hit.transform.
    /// </summary>
    void CheckHitOurTroops(Vector3 worldPoint, RaycastHit2D hit)
    {

        if (hit.collider != null && hit.transform.tag == "ShotIce1" || 
            hit.collider != null && hit.transform.tag == "ShotIce2" ||
            hit.collider != null && hit.transform.tag == "ShotIce3" ||
            hit.collider != null && hit.transform.tag == "ShotIce4" ||
            hit.collider != null && hit.transform.tag == "ShotIce5" ||
            hit.collider != null && hit.transform.tag == "ShotIce6" ||
            hit.collider != null && hit.transform.tag == "firegun1" ||
            hit.collider != null && hit.transform.tag == "firegun2" ||
            hit.collider != null && hit.transform.tag == "firegun3" ||
            hit.collider != null && hit.transform.tag == "firegun4" ||
            hit.collider != null && hit.transform.tag == "firegun5" ||
            hit.collider != null && hit.transform.tag == "firegun6" ||
            hit.collider != null && hit.transform.tag == "minigun1" ||
            hit.collider != null && hit.transform.tag == "minigun2" ||
            hit.collider != null && hit.transform.tag == "minigun3" ||
            hit.collider != null && hit.transform.tag == "minigun4" ||
            hit.collider != null && hit.transform.tag == "minigun5" ||
            hit.collider != null && hit.transform.tag == "minigun6" ||
            hit.collider != null && hit.transform.tag == "Desant" || 
            hit.collider != null && hit.transform.tag == "soldier"||
            hit.collider != null && hit.transform.tag == "EnemyJeep")
        {
            // Both calls only tween scale to zero; the panels and circles stay active until
            // something else deactivates them.
            SetDoScaleMainMenu();
            SetCircle();
        }
    }

    /// <summary>
    /// Reloads gold from PlayerPrefs and shows the greyed or the live buy button for each turret
    /// type on all six slots. The thresholds match the build prices: 120 for the fire turret, 100
    /// for the minigun and 90 for the ice turret. For example, with 95 gold the fire and minigun
    /// buttons show greyed (95 &lt; 120, 95 &lt; 100) while the ice buttons stay live (95 &gt;=
    /// 90).
    /// </summary>
    void CheckGold()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, which would grey out every button on
        // every slot.
        gold = PlayerPrefs.GetInt("gold");
        txtGold.text = gold + "";
   
        // The boundary matches the purchase check: exactly 120 gold shows the live fire buttons,
        // and the buy handlers also accept 120, because both test gold < 120.
        if(gold < 120)
        {
            menu_firegun1_dis.SetActive(true);
            menu_firegun1.SetActive(false);

            menu_firegun2_dis.SetActive(true);
            menu_firegun2.SetActive(false);

            menu_firegun3_dis.SetActive(true);
            menu_firegun3.SetActive(false);

            menu_firegun4_dis.SetActive(true);
            menu_firegun4.SetActive(false);

            menu_firegun5_dis.SetActive(true);
            menu_firegun5.SetActive(false);

            menu_firegun6_dis.SetActive(true);
            menu_firegun6.SetActive(false);
        }
        else
        {
            menu_firegun1_dis.SetActive(false);
            menu_firegun1.SetActive(true);

            menu_firegun2_dis.SetActive(false);
            menu_firegun2.SetActive(true);

            menu_firegun3_dis.SetActive(false);
            menu_firegun3.SetActive(true);

            menu_firegun4_dis.SetActive(false);
            menu_firegun4.SetActive(true);

            menu_firegun5_dis.SetActive(false);
            menu_firegun5.SetActive(true);

            menu_firegun6_dis.SetActive(false);
            menu_firegun6.SetActive(true);
        }

        // Minigun buttons switch at 100, with the same inclusive boundary as the purchase check.
        if(gold < 100)
        {
            menu_minigun1_dis.SetActive(true);
            menu_minigun1.SetActive(false);

            menu_minigun2_dis.SetActive(true);
            menu_minigun2.SetActive(false);

            menu_minigun3_dis.SetActive(true);
            menu_minigun3.SetActive(false);

            menu_minigun4_dis.SetActive(true);
            menu_minigun4.SetActive(false);

            menu_minigun5_dis.SetActive(true);
            menu_minigun5.SetActive(false);

            menu_minigun6_dis.SetActive(true);
            menu_minigun6.SetActive(false);
        }
        else
        {
            menu_minigun1_dis.SetActive(false);
            menu_minigun1.SetActive(true);

            menu_minigun2_dis.SetActive(false);
            menu_minigun2.SetActive(true);

            menu_minigun3_dis.SetActive(false);
            menu_minigun3.SetActive(true);

            menu_minigun4_dis.SetActive(false);
            menu_minigun4.SetActive(true);

            menu_minigun5_dis.SetActive(false);
            menu_minigun5.SetActive(true);

            menu_minigun6_dis.SetActive(false);
            menu_minigun6.SetActive(true);
        }

        // Ice turret buttons switch at 90, again inclusive of the price itself.
        if(gold < 90)
        {
            menu_icegun1_dis.SetActive(true);
            menu_icegun1.SetActive(false);

            menu_icegun2_dis.SetActive(true);
            menu_icegun2.SetActive(false);

            menu_icegun3_dis.SetActive(true);
            menu_icegun3.SetActive(false);

            menu_icegun4_dis.SetActive(true);
            menu_icegun4.SetActive(false);

            menu_icegun5_dis.SetActive(true);
            menu_icegun5.SetActive(false);

            menu_icegun6_dis.SetActive(true);
            menu_icegun6.SetActive(false);

        }
        else
        {
            menu_icegun1_dis.SetActive(false);
            menu_icegun1.SetActive(true);

            menu_icegun2_dis.SetActive(false);
            menu_icegun2.SetActive(true);

            menu_icegun3_dis.SetActive(false);
            menu_icegun3.SetActive(true);

            menu_icegun4_dis.SetActive(false);
            menu_icegun4.SetActive(true);

            menu_icegun5_dis.SetActive(false);
            menu_icegun5.SetActive(true);

            menu_icegun6_dis.SetActive(false);
            menu_icegun6.SetActive(true);
        }
    }

    /// <summary>
    /// Started on each empty tap, it hides the marker 0.6 seconds later. Taps that overlap each
    /// start their own coroutine, so the earliest to finish hides the marker even if a later tap
    /// has moved it.
    /// </summary>
    IEnumerator ActiveEmptytouch()
    {
        yield return new WaitForSeconds(0.6f);
        Emptytouch.SetActive(false);
    }

    /// <summary>
    /// Tweens all six buy panels to zero scale over 0.5 seconds without deactivating them.
    /// HideMainPanels, by contrast, deactivates them at once.
    /// </summary>
    void SetDoScaleMainMenu()
    {
        menu_mainpanel1.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_mainpanel2.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_mainpanel3.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_mainpanel4.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_mainpanel5.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_mainpanel6.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
    }

    /// <summary>
    /// The same 0.5-second shrink for the six upgrade menus, which also stay active afterwards.
    /// </summary>
    void SetDoScaleMenuUpgrade()
    {
        menu_upgrade.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_upgrade2.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_upgrade3.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_upgrade4.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_upgrade5.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        menu_upgrade6.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
    }

    /// <summary>
    /// Deactivates all buy panels immediately. The tap-target handlers call it just before opening
    /// an upgrade menu.
    /// </summary>
    void HideMainPanels()
    {
        menu_mainpanel1.SetActive(false);
        menu_mainpanel2.SetActive(false);
        menu_mainpanel3.SetActive(false);
        menu_mainpanel4.SetActive(false);
        menu_mainpanel5.SetActive(false);
        menu_mainpanel6.SetActive(false);
    }

    /// <summary>
    /// Handles slot 1 for one tap and also holds the general empty-tap branch used for all slots.
    /// The tests below are separate ifs, checked in this order: marker, the three buy buttons, tap
    /// target, lock and turret tags, sell button. The empty-tap branch hangs off the marker test
    /// with else, so a tap on a slot-1 turret runs both that branch and the turret branch further
    /// down.
    /// </summary>
    void ActiveSlot1(Vector3 worldPoint, RaycastHit2D hit)
    {
        if (hit.collider != null && hit.transform.tag == "Active_Slot1")
        {
            audio_click[0].Play();
            // The panel is placed over the tapped marker and grows from zero to 1.6 over delay, so
            // each opening starts from nothing.
            menu_mainpanel1.gameObject.SetActive(true);
            menu_mainpanel1.gameObject.transform.localScale = new Vector3(0f,0f,-3f);
            menu_mainpanel1.transform.DOScale(new Vector3(1.6f,1.6f,0f),delay);
            menu_mainpanel1.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, -3f);

            // Only one buy panel is open at a time, so opening slot 1's panel deactivates the
            // other five.
            menu_mainpanel2.SetActive(false);
            menu_mainpanel3.SetActive(false);
            menu_mainpanel4.SetActive(false);
            menu_mainpanel5.SetActive(false);
            menu_mainpanel6.SetActive(false);

            // Any upgrade menu, range circle or hint panel left from an earlier tap is closed
            // before the new panel shows.
            SetDoScaleMenuUpgrade();
            SetCircle();
            SetHintPanelDisiable();

            // A preview left half-done on another slot is cleared. Its translucent turret and
            // confirm icon on slots 2–6 are hidden (a turret built on a slot, whose slot is hidden,
            // stays), and the shared counter is reset so the next tap here starts a new preview
            // instead of confirming the old one.
            if(click1 == 1)
            {
               
                // Keeps a turret visible only if it was visible and its slot marker is hidden. A
                // preview on slot 3 has minigun3 and active_slot3 both active, which gives true &&
                // false, so it is hidden. A minigun built on slot 3 has active_slot3 inactive,
                // which gives true && true, so it stays.
                minigun6.SetActive(minigun6.activeSelf && !active_slot6.activeSelf);
                minigun5.SetActive(minigun5.activeSelf && !active_slot5.activeSelf);
                minigun4.SetActive(minigun4.activeSelf && !active_slot4.activeSelf);
                minigun3.SetActive(minigun3.activeSelf && !active_slot3.activeSelf);
                minigun2.SetActive(minigun2.activeSelf && !active_slot2.activeSelf);

                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click1 = 0;
            }

            if(click2 == 1)
            {
                // The same cleanup for a fire turret preview. The confirm icons of slots 2 to 6
                // are hidden in every branch, whichever counter was set.
                firegun2.SetActive(firegun2.activeSelf && !active_slot2.activeSelf);
                firegun3.SetActive(firegun3.activeSelf && !active_slot3.activeSelf);
                firegun4.SetActive(firegun4.activeSelf && !active_slot4.activeSelf);
                firegun5.SetActive(firegun5.activeSelf && !active_slot5.activeSelf);
                firegun6.SetActive(firegun6.activeSelf && !active_slot6.activeSelf);

                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click2 = 0;
            }

            if(click3 == 1)
            {
                // The same cleanup for an ice turret preview; slot 1's own objects are left as
                // they are.
                shootice2.SetActive(shootice2.activeSelf && !active_slot2.activeSelf);
                shootice3.SetActive(shootice3.activeSelf && !active_slot3.activeSelf);
                shootice4.SetActive(shootice4.activeSelf && !active_slot4.activeSelf);
                shootice5.SetActive(shootice5.activeSelf && !active_slot5.activeSelf);
                shootice6.SetActive(shootice6.activeSelf && !active_slot6.activeSelf);

                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click3 = 0;
            }
        }
        else if(hit.collider == null || 
                hit.transform.tag == "soldier" ||
                hit.transform.tag == "soldier2" ||
                hit.transform.tag == "soldiermap2" ||
                hit.transform.tag == "moto" ||
                hit.transform.tag == "EnemyJeep" ||
                hit.transform.tag == "minigun1" ||
                hit.transform.tag == "minigun2" ||
                hit.transform.tag == "minigun3" ||
                hit.transform.tag == "minigun4" ||
                hit.transform.tag == "minigun5" ||
                hit.transform.tag == "minigun6" ||
                hit.transform.tag == "minigun7" ||
                hit.transform.tag == "minigun8" ||
                hit.transform.tag == "minigun9" ||
                hit.transform.tag == "minigun10" ||
                hit.transform.tag == "firegun1" ||
                hit.transform.tag == "firegun2" ||
                hit.transform.tag == "firegun3" ||
                hit.transform.tag == "firegun4" ||
                hit.transform.tag == "firegun5" ||
                hit.transform.tag == "firegun6" ||
                hit.transform.tag == "firegun7" ||
                hit.transform.tag == "firegun8" ||
                hit.transform.tag == "firegun9" ||
                hit.transform.tag == "firegun10" ||
                hit.transform.tag == "ShotIce1" ||
                hit.transform.tag == "ShotIce2" ||
                hit.transform.tag == "ShotIce3" ||
                hit.transform.tag == "ShotIce4" ||
                hit.transform.tag == "ShotIce5" ||
                hit.transform.tag == "ShotIce6" ||
                hit.transform.tag == "ShotIce9" ||
                hit.transform.tag == "ShotIce10"||
                hit.transform.tag == "shootice7" ||
                hit.transform.tag == "shootice8")
        {
            // Reached on a tap on nothing or on one of the unit and turret tags listed. With a
            // null collider, the || stops at its first test, so hit.transform isn't read. This is
            // the only place the empty-tap marker appears, and it closes buy panels, upgrade menus
            // and hint panels for all six slots, not just slot 1.
            icon_ok.gameObject.SetActive(false);
            Emptytouch.SetActive(true);
            // The marker goes to the tapped world point, keeping the z that ScreenToWorldPoint
            // produced.
            Emptytouch.transform.position = worldPoint;
            StartCoroutine(ActiveEmptytouch());

            // Only tweens; the panels and menus remain active at zero scale.
            SetDoScaleMainMenu();
            SetDoScaleMenuUpgrade();

            hint_panel_minigun.SetActive(false);
            hint_panel_firegun.SetActive(false);
            hint_panel_shootice.SetActive(false);

            // Any preview still showing for a counter at 1 is removed on all six slots; built
            // turrets stay. The counters themselves are not reset here.
            if (click1 == 1)
            {
                minigun1.SetActive(minigun1.activeSelf && !active_slot1.activeSelf);
                minigun2.SetActive(minigun2.activeSelf && !active_slot2.activeSelf);
                minigun3.SetActive(minigun3.activeSelf && !active_slot3.activeSelf);
                minigun4.SetActive(minigun4.activeSelf && !active_slot4.activeSelf);
                minigun5.SetActive(minigun5.activeSelf && !active_slot5.activeSelf);
                minigun6.SetActive(minigun6.activeSelf && !active_slot6.activeSelf);
            }
            if (click2 == 1)
            {
                firegun1.SetActive(firegun1.activeSelf && !active_slot1.activeSelf);
                firegun2.SetActive(firegun2.activeSelf && !active_slot2.activeSelf);
                firegun3.SetActive(firegun3.activeSelf && !active_slot3.activeSelf);
                firegun4.SetActive(firegun4.activeSelf && !active_slot4.activeSelf);
                firegun5.SetActive(firegun5.activeSelf && !active_slot5.activeSelf);
                firegun6.SetActive(firegun6.activeSelf && !active_slot6.activeSelf);
            }
            if (click3 == 1)
            {
                shootice1.SetActive(shootice1.activeSelf && !active_slot1.activeSelf);
                shootice2.SetActive(shootice2.activeSelf && !active_slot2.activeSelf);
                shootice3.SetActive(shootice3.activeSelf && !active_slot3.activeSelf);
                shootice4.SetActive(shootice4.activeSelf && !active_slot4.activeSelf);
                shootice5.SetActive(shootice5.activeSelf && !active_slot5.activeSelf);
                shootice6.SetActive(shootice6.activeSelf && !active_slot6.activeSelf);
            }

        }
        
        // Slot 1's minigun button. Its tag is the bare "minigun", while every other buy button
        // carries a slot number. click1 is raised before the gold test, so with less than 100 gold
        // the tap still counts even though it only shrinks the panel.
        if (hit.collider != null && hit.transform.tag == "minigun")
        {
            click1 ++;
            gold = PlayerPrefs.GetInt("gold");
            // Gold below the price closes the panel with a tween instead of previewing. Exactly
            // 100 gold is enough.
            if(gold < 100)
            {
                icon_ok.SetActive(false);
                menu_mainpanel1.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                // First tap: preview. The turret and circle go translucent at the shared alpha,
                // the circle grows to 1.4 by 0.7 (an ellipse twice as wide as tall), and the
                // confirm icon moves onto the tapped button at z -5.
                if( click1 == 1 )
                {
                    minigun1.SetActive(true);
                    minigun1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle1.SetActive(true);
                    circle1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle1.transform.DOScale(new Vector3(1.4f, 0.7f, 0f), delay);
                    icon_ok.gameObject.SetActive(true);
                    icon_ok.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -5f);


                    // Choosing another type on the same slot drops the other two counters and
                    // hides their previews, so only one preview stands on the slot. A later tap on
                    // either of the other types then starts over at 1.
                    click2 = 0;
                    click3 = 0;
                    shootice1.SetActive(false);
                    firegun1.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_minigun.SetActive(true);
                    // On slot 1, every type's hint is placed 4.6 units to the right of minigun1.
                    // The other slots offset theirs by 4.6 from their own minigun or marker: to
                    // the right on slot 4, to the left on slots 2, 3, 5 and 6.
                    hint_panel_minigun.transform.position = new Vector3(minigun1.transform.position.x + 4.6f, minigun1.transform.position.y, -5f);
                }
                // Second tap on the same button: build. This block follows the preview block
                // without else, but click1 can't be 1 and 2 at once, so only one of the two runs
                // per tap.
                if(click1 == 2)
                {
                    // Index 1 is the build sound; index 0 plays only on marker taps.
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    minigun1.gameObject.SetActive(true);
                    minigun1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    // Slot 1 takes its position from the buy panel, which was placed over the
                    // marker when it opened. The other slots copy the marker's position directly.
                    minigun1.gameObject.transform.position = menu_mainpanel1.gameObject.transform.position;
                    circle1.SetActive(false);
                    // The circle's alpha returns to full here, while it is hidden. A tap on the
                    // tap target shows the circle again without changing its alpha.
                    circle1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    menu_mainpanel1.gameObject.SetActive(false);
                    // Hiding the marker both marks the slot as built and removes it as a tap
                    // target. Virtual1 then becomes the way into this slot.
                    active_slot1.gameObject.SetActive(false);
                    Virtual1.gameObject.SetActive(true);
                    icon_ok.SetActive(false);

                    // Gold is re-read from PlayerPrefs rather than taken from the field, then
                    // written back. From the starting 375, a minigun leaves 275.
                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 100;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    // All three counters return to 0, so the next buy tap on any slot starts a
                    // fresh preview.
                    click1 = 0;
                    click2 = 0;
                    click3 = 0;

                    // The type just bought is recorded.
                    isActiveMinigun = true;
                    isActiveFireGun = false;
                    isActiveShootIce = false;

                    hint_panel_minigun.SetActive(false);
                }
            }
        }

        // Slot 1's fire turret button: price 120, counted in click2, following the same two-tap
        // flow as the minigun.
        if (hit.collider != null && hit.transform.tag == "menu_firegun1")
        {
            click2 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 120)
            {
                icon_ok.SetActive(false);
                menu_mainpanel1.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click2 == 1 )
                {
                    // The fire preview mirrors the minigun one; the confirm icon sits at z -2
                    // instead of -5.
                    firegun1.SetActive(true);
                    firegun1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle1.SetActive(true);
                    circle1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle1.transform.DOScale(new Vector3(1.4f, 0.7f, 0f), delay);
                    icon_ok.gameObject.SetActive(true);
                    icon_ok.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);

                    // Switching to fire on this slot clears the minigun and ice counters and hides
                    // their slot-1 previews.
                    click1 = 0;
                    click3 = 0;
                    minigun1.SetActive(false);
                    shootice1.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_firegun.SetActive(true);
                    hint_panel_firegun.transform.position = new Vector3(minigun1.transform.position.x + 4.6f, minigun1.transform.position.y, -5f);
                }
                // Build on the second tap, placed over the panel as for the minigun.
                if(click2 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    firegun1.gameObject.SetActive(true);
                    firegun1.gameObject.transform.position = menu_mainpanel1.gameObject.transform.position;
                    firegun1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    circle1.GetComponent<SpriteRenderer>().color =new Color(1f,1f,1f, 1f);
                    circle1.SetActive(false);
                    menu_mainpanel1.gameObject.SetActive(false);
                    active_slot1.gameObject.SetActive(false);
                    Virtual1.gameObject.SetActive(true);
                    icon_ok.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    // From a fresh start, 375 - 120 leaves 255.
                    gold = gold - 120;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    click1 = 0;
                    click2 = 0;
                    click3 = 0;

                    // The type just bought is recorded; only one of the three flags is true
                    // afterwards.
                    isActiveFireGun = true;
                    isActiveMinigun = false;
                    isActiveShootIce = false;

                    hint_panel_firegun.SetActive(false);
                }
            }
        }
          
          // Slot 1's ice turret button: price 90, counted in click3.
          if (hit.collider != null && hit.transform.tag == "menu_icegun1")
          {
            click3 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 90)
            {
                icon_ok.SetActive(false);
                menu_mainpanel1.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click3 == 1 )
                {
                    // The ice preview shows the turret and circle at the shared alpha.
                    shootice1.SetActive(true);
                    shootice1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle1.SetActive(true);
                    circle1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle1.transform.DOScale((new Vector3(1.4f,0.7f,0f)), delay);
                    icon_ok.gameObject.SetActive(true);
                    icon_ok.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);

                    // Switching to ice on this slot clears the minigun and fire counters and hides
                    // their slot-1 previews.
                    click1 = 0;
                    click2 = 0;
                    minigun1.SetActive(false);
                    firegun1.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_firegun.SetActive(false);

                    hint_panel_shootice.SetActive(true);
                    hint_panel_shootice.transform.position = new Vector3(minigun1.transform.position.x + 4.6f, minigun1.transform.position.y, -5f);
                }
                // Build on the second tap. The circle's alpha isn't restored on this branch.
                if(click3 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    shootice1.gameObject.SetActive(true);
                    shootice1.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    shootice1.gameObject.transform.position = menu_mainpanel1.gameObject.transform.position;
                    circle1.SetActive(false);
                    menu_mainpanel1.gameObject.SetActive(false);
                    active_slot1.gameObject.SetActive(false);
                    Virtual1.gameObject.SetActive(true);
                    icon_ok.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    // From a fresh start, 375 - 90 leaves 285.
                    gold = gold - 90;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    click1 = 0;
                    click2 = 0;
                    click3 = 0;

                    isActiveShootIce = true;
                    isActiveFireGun = false;
                    isActiveMinigun = false;

                    hint_panel_shootice.SetActive(false);
                }
            }
          }

        // Opens slot 1's upgrade menu when its tap target is hit. Every upgrade menu and buy panel
        // is deactivated first. The menu is then placed over the marker, whose transform still
        // holds its position while inactive, and grows from zero to 1.4 over delay.
        if(hit.collider != null && hit.transform.tag == "virtual1")
        {
            HideMenuUpgrades();
            HideMainPanels();
            menu_upgrade.gameObject.SetActive(true);
            menu_upgrade.gameObject.transform.position = new Vector3(active_slot1.transform.position.x, active_slot1.transform.position.y, -1f);

            // The scale is reset to zero before each open, so the menu grows in from nothing even
            // if a previous shrink tween hadn't finished.
            menu_upgrade.transform.localScale = new Vector3(0f, 0f, 0f);
            menu_upgrade.transform.DOScale(new Vector3(1.4f,1.4f,0f), delay);

            // The range circle is shown from zero scale and grows to 1.4 by 0.7 alongside the
            // menu, so the range is visible while the menu is open.
            circle1.SetActive(true);
            circle1.transform.localScale = new Vector3(0f, 0f, 0f);
            circle1.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
        }
       
        // These taps shrink the menu with a 0.5-second tween but leave it active. The next tap on
        // a tap target deactivates it through HideMenuUpgrades.
        if(hit.collider != null && hit.transform.tag == "menu_lock")
        {
            menu_upgrade.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
        }
        // On a tap on the built minigun1, three handlers react. ActiveSlot1's empty-tap branch
        // shows the empty-tap marker and closes all menus. This branch then shrinks the upgrade
        // menu and all circles. Finally, CheckHitOurTroops shrinks the buy panels and circles once
        // more.
        if (hit.collider != null && hit.transform.tag == "minigun1")
        {
            menu_upgrade.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
            SetCircle();
        }
        if (hit.collider != null && hit.transform.tag == "firegun1")
        {
            menu_upgrade.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
            SetCircle();
        }
        if(hit.collider != null && hit.transform.tag == "ShotIce1")
        {
            menu_upgrade.transform.DOScale(new Vector3(0f,0f,0f), 0.5f);
            SetCircle();
        }

        if(hit.collider != null && hit.transform.tag == "menu_sell")
        {
            // The refund follows the turret standing on this slot, read before it is hidden.
            isActiveMinigun = minigun1.activeSelf;
            isActiveFireGun = firegun1.activeSelf;
            isActiveShootIce = shootice1.activeSelf;
            // The marker is shown again, so the slot can be bought anew. The turret objects,
            // upgrade menu, tap target and circle are all deactivated.
            active_slot1.gameObject.SetActive(true);          
            minigun1.SetActive(false);
            firegun1.SetActive(false);
            shootice1.SetActive(false);
            menu_upgrade.SetActive(false);
            Virtual1.SetActive(false);
            circle1.SetActive(false);
            // Each refund clears its flag.
            if( isActiveMinigun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    // 85 is the minigun price of 100 minus 15.
                    gold = gold + 85;
                    txtGold.text = gold + "";
                    isActiveMinigun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveFireGun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    // A fire turret bought from 375 leaves 255; selling it gives 255 + 105 = 360,
                    // which is 15 less than before the purchase.
                    gold = gold + 105;
                    txtGold.text = gold + "";
                    isActiveFireGun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveShootIce == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    // 75 is the ice turret price of 90 minus 15.
                    gold = gold + 75;
                    txtGold.text = gold + "";
                    isActiveShootIce = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
        }
    }

    /// <summary>
    /// Slot 2's version of ActiveSlot1's flow, with three differences. Its marker opens panel 2 at
    /// z -1. A tap on nothing hides icon_ok2 and zeroes all counters. Built turrets are placed on
    /// the marker's position rather than the panel's.
    /// </summary>
    void ActiveSlot2(Vector2 worldPoint, RaycastHit2D hit)
    {
        if (hit.collider != null && hit.transform.tag == "Active_Slot2")
        {
            audio_click[0].Play();
            menu_mainpanel1.SetActive(false);
            menu_mainpanel2.SetActive(true);
            // The scale is reset to zero before the tween, so the panel grows in from nothing each
            // time it opens.
            menu_mainpanel2.gameObject.transform.localScale = new Vector3(0f,0f,0f);
            menu_mainpanel2.transform.DOScale(new Vector3(1.6f,1.6f,0f),delay);
            menu_mainpanel2.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, -1f);
            menu_mainpanel3.SetActive(false);
            menu_mainpanel4.SetActive(false);
            menu_mainpanel5.SetActive(false);
            menu_mainpanel6.SetActive(false);

            SetDoScaleMenuUpgrade();
            SetCircle();
            SetHintPanelDisiable();

            // The same preview cleanup as in ActiveSlot1, run over slots 1 and 3 to 6 and leaving
            // slot 2's own objects alone.
            if (click1 == 1)
            {
                minigun1.SetActive(minigun1.activeSelf && !active_slot1.activeSelf);
                minigun3.SetActive(minigun3.activeSelf && !active_slot3.activeSelf);
                minigun4.SetActive(minigun4.activeSelf && !active_slot4.activeSelf);
                minigun5.SetActive(minigun5.activeSelf && !active_slot5.activeSelf);
                minigun6.SetActive(minigun6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click1 = 0;
            }

            if(click2 == 1)
            {
                firegun1.SetActive(firegun1.activeSelf && !active_slot1.activeSelf);
                firegun3.SetActive(firegun3.activeSelf && !active_slot3.activeSelf);
                firegun4.SetActive(firegun4.activeSelf && !active_slot4.activeSelf);
                firegun5.SetActive(firegun5.activeSelf && !active_slot5.activeSelf);
                firegun6.SetActive(firegun6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click2 = 0;
            }

            if(click3 == 1)
            {
                shootice1.SetActive(shootice1.activeSelf && !active_slot1.activeSelf);
                shootice3.SetActive(shootice3.activeSelf && !active_slot3.activeSelf);
                shootice4.SetActive(shootice4.activeSelf && !active_slot4.activeSelf);
                shootice5.SetActive(shootice5.activeSelf && !active_slot5.activeSelf);
                shootice6.SetActive(shootice6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click3 = 0;
            }
        }
        else if(hit.collider == null )
        {

            // Runs on every tap on nothing, after ActiveSlot1 has read the counters for its
            // cleanup. Once the counters are zeroed here, the next buy tap on any slot starts a
            // new preview.
            icon_ok2.SetActive(false);
            SetClickZero();

        }

        // Slot 2's minigun button, price 100. The counter, gold test, preview and build match slot
        // 1's.
        if (hit.collider != null && hit.transform.tag == "menu_minigun2")
        {
            click1 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 100)
            {
                icon_ok2.SetActive(false);
                menu_mainpanel2.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click1 == 1 )
                {
                    minigun2.SetActive(true);
                    minigun2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle2.SetActive(true);
                    circle2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle2.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok2.gameObject.SetActive(true);
                    icon_ok2.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -5f);


                    click2 = 0;
                    click3 = 0;
                    firegun2.SetActive(false);
                    shootice2.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_minigun.SetActive(true);
                    // This hint is offset from minigun2, while slot 2's other two types offset
                    // from the marker.
                    hint_panel_minigun.transform.position = new Vector3(minigun2.transform.position.x - 4.6f, minigun2.transform.position.y, -5f);
                }
                // Build on the second tap: full alpha, placed on the marker, with the marker
                // hidden and Virtual2 shown.
                if(click1 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    minigun2.gameObject.SetActive(true);
                    minigun2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    minigun2.gameObject.transform.position = active_slot2.gameObject.transform.position;
                    circle2.SetActive(false);
                    menu_mainpanel2.gameObject.SetActive(false);
                    active_slot2.gameObject.SetActive(false);
                    Virtual2.gameObject.SetActive(true);
                    icon_ok2.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    // Gold is re-read and reduced by 100, then written to the label and
                    // PlayerPrefs.
                    gold = gold - 100;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveMinigun = true;
                    isActiveFireGun = false;
                    isActiveShootIce = false;

                    // SetClickZero clears all three counters in place of the three assignments
                    // slot 1 uses.
                    SetClickZero();
                    hint_panel_minigun.SetActive(false);
                }
            }
        }

        // Slot 2's fire turret button, price 120, counted in click2.
        if (hit.collider != null && hit.transform.tag == "menu_firegun2")
        {
            click2 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 120)
            {
            icon_ok2.SetActive(false);
            menu_mainpanel2.gameObject.transform.DOScale(new Vector3(0f,0f,0f),delay);
            }
            else
            {
                if( click2 == 1 )
                {
                    firegun2.SetActive(true);
                    firegun2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle2.SetActive(true);
                    circle2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle2.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok2.gameObject.SetActive(true);
                    icon_ok2.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    // Switching to fire on slot 2 clears the other two counters and hides their
                    // slot-2 previews.
                    click3 = 0;
                    click1 = 0;
                    minigun2.SetActive(false);
                    shootice2.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_firegun.SetActive(true);
                    hint_panel_firegun.transform.position = new Vector3(active_slot2.transform.position.x - 4.6f, active_slot2.transform.position.y, -5f);
                }
                if(click2 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    firegun2.gameObject.SetActive(true);
                    firegun2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    firegun2.gameObject.transform.position = active_slot2.gameObject.transform.position;
                    circle2.SetActive(false);
                    menu_mainpanel2.gameObject.SetActive(false);
                    active_slot2.gameObject.SetActive(false);
                    Virtual2.gameObject.SetActive(true);
                    icon_ok2.SetActive(false);
                    // The counters are cleared before the gold update; neither step reads what the
                    // other changes, so the order has no effect.
                    SetClickZero();
                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 120;
                    txtGold.text = gold + "";

                    isActiveFireGun = true;
                    isActiveMinigun = false;
                    isActiveShootIce = false;

                    // PlayerPrefs is written after the flags are set, and the label already shows
                    // the new value by then.
                    PlayerPrefs.SetInt("gold", gold);

                    hint_panel_firegun.SetActive(false);
                }
            }
        }
          
          // Slot 2's ice turret button, price 90, counted in click3.
          if (hit.collider != null && hit.transform.tag == "menu_icegun2")
          {
            click3 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 90)
            {
            icon_ok2.SetActive(false);
            menu_mainpanel2.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click3 == 1 )
                {
                    // The ice preview on slot 2 makes the turret translucent and grows the circle
                    // to 1.4 by 0.7.
                    shootice2.SetActive(true);
                    shootice2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle2.SetActive(true);
                    circle2.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok2.gameObject.SetActive(true);
                    icon_ok2.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click2 = 0;
                    minigun2.SetActive(false);
                    firegun2.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_firegun.SetActive(false);

                    hint_panel_shootice.SetActive(true);
                    hint_panel_shootice.transform.position = new Vector3(active_slot2.transform.position.x - 4.6f, active_slot2.transform.position.y, -5f);
                }
                // Build on the second tap, placed on slot 2's marker.
                if(click3 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    shootice2.gameObject.SetActive(true);
                    shootice2.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    shootice2.gameObject.transform.position = active_slot2.gameObject.transform.position;
                    circle2.SetActive(false);
                    menu_mainpanel2.gameObject.SetActive(false);
                    active_slot2.gameObject.SetActive(false);
                    Virtual2.gameObject.SetActive(true);
                    icon_ok2.SetActive(false);
                    SetClickZero();

                    gold = PlayerPrefs.GetInt("gold");
                    // From 375 gold, the result is 285.
                    gold = gold - 90;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveShootIce = true;
                    isActiveMinigun = false;
                    isActiveFireGun = false;

                    hint_panel_shootice.SetActive(false);
                }
            }
          }

        // The same as slot 1: every upgrade menu and buy panel goes, then slot 2's menu opens over
        // its marker together with its range circle.
        if(hit.collider != null && hit.transform.tag == "virtual2")
        {

            HideMenuUpgrades();
            HideMainPanels();

            menu_upgrade2.gameObject.SetActive(true);
            menu_upgrade2.gameObject.transform.position = new Vector3(active_slot2.transform.position.x, active_slot2.transform.position.y, -1f);

            circle2.SetActive(true);
            // Both the menu and the circle restart from zero scale, so each opening animates in
            // fully.
            menu_upgrade2.transform.localScale = new Vector3(0f,0f,0f);
            menu_upgrade2.transform.DOScale(new Vector3(1.4f,1.4f,0f), delay);

            circle2.transform.localScale = new Vector3(0f,0f,0f);
            circle2.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
        }

        // These tags close slot 2's upgrade menu, and the turret tags also hide all range circles.
        if(hit.collider != null && hit.transform.tag == "menu_lock2")
        {
            menu_upgrade2.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
        }
        if (hit.collider != null && hit.transform.tag == "minigun2")
        {
            menu_upgrade2.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if (hit.collider != null && hit.transform.tag == "firegun2")
        {
            menu_upgrade2.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if(hit.collider != null && hit.transform.tag == "ShotIce2")
        {
            menu_upgrade2.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }

        // Slot 2 sell: the same cost-minus-15 refund, for the turret standing on the slot.
        if(hit.collider != null && hit.transform.tag == "menu_sell2")
        {
            isActiveMinigun = minigun2.activeSelf;
            isActiveFireGun = firegun2.activeSelf;
            isActiveShootIce = shootice2.activeSelf;
            // The turret flags are read just above, before these lines hide the turrets; after the
            // hiding, every activeSelf would read false.
            active_slot2.gameObject.SetActive(true);          
            minigun2.SetActive(false);
            firegun2.SetActive(false);
            shootice2.SetActive(false);
            menu_upgrade2.SetActive(false);
            Virtual2.SetActive(false);
            circle2.SetActive(false);

            // Each flag is cleared as soon as its refund is paid. Every refund re-reads
            // PlayerPrefs after the previous write, so if more than one flag were true the refunds
            // would add up.
            if( isActiveMinigun == true)
            {
                gold =  PlayerPrefs.GetInt("gold");
                gold = gold + 85;
                txtGold.text = gold + "";
                isActiveMinigun = false;
                PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveFireGun == true)
            {
                gold =  PlayerPrefs.GetInt("gold");
                gold = gold + 105;
                txtGold.text = gold + "";
                isActiveFireGun = false;
                PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveShootIce == true)
            {
                gold =  PlayerPrefs.GetInt("gold");
                gold = gold + 75;
                txtGold.text = gold + "";
                isActiveShootIce = false;
                PlayerPrefs.SetInt("gold", gold);
            }
        }
    }
   
    /// <summary>
    /// Slot 3's version of the flow. Its preview uses the SetMinigun3Preview and SetCircle3Preview
    /// helpers, which apply the shared alpha field.
    /// </summary>
    void ActiveSlot3(Vector2 worldPoint, RaycastHit2D hit)
    {
        // Opening slot 3's marker deactivates the other five panels and grows panel 3 from zero
        // scale at z -1.
        if (hit.collider != null && hit.transform.tag == "Active_Slot3")
        {
            audio_click[0].Play();
            menu_mainpanel1.SetActive(false);
            menu_mainpanel2.SetActive(false);
            menu_mainpanel3.SetActive(true);
            menu_mainpanel3.gameObject.transform.localScale = new Vector3(0f,0f,0f);
            menu_mainpanel3.transform.DOScale(new Vector3(1.6f,1.6f,0f),delay);
            menu_mainpanel3.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, -1f);
            menu_mainpanel4.SetActive(false);
            menu_mainpanel5.SetActive(false);
            menu_mainpanel6.SetActive(false);

            SetDoScaleMenuUpgrade();
            SetCircle();
            SetHintPanelDisiable();

            // The preview cleanup runs over slots 1, 2, 4, 5 and 6, leaving slot 3's own objects
            // alone.
            if (click1 == 1)
            {
                
                minigun1.SetActive(minigun1.activeSelf && !active_slot1.activeSelf);
                minigun2.SetActive(minigun2.activeSelf && !active_slot2.activeSelf);
                minigun4.SetActive(minigun4.activeSelf && !active_slot4.activeSelf);
                minigun5.SetActive(minigun5.activeSelf && !active_slot5.activeSelf);
                minigun6.SetActive(minigun6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                // The counter is reset only after the hiding above, which relies on the counter
                // being 1 to know that a preview exists.
                click1 = 0;
            }

            if(click2 == 1)
            {
                firegun1.SetActive(firegun1.activeSelf && !active_slot1.activeSelf);
                firegun2.SetActive(firegun2.activeSelf && !active_slot2.activeSelf);
                firegun4.SetActive(firegun4.activeSelf && !active_slot4.activeSelf);
                firegun5.SetActive(firegun5.activeSelf && !active_slot5.activeSelf);
                firegun6.SetActive(firegun6.activeSelf && !active_slot6.activeSelf);

                 icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click2 = 0;
            }

            if(click3 == 1)
            {
               shootice1.SetActive(shootice1.activeSelf && !active_slot1.activeSelf);
                shootice2.SetActive(shootice2.activeSelf && !active_slot2.activeSelf);
                shootice4.SetActive(shootice4.activeSelf && !active_slot4.activeSelf);
                shootice5.SetActive(shootice5.activeSelf && !active_slot5.activeSelf);
                shootice6.SetActive(shootice6.activeSelf && !active_slot6.activeSelf);

                 icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click3 = 0;
            }
        }
        else if(hit.collider == null)
        {
            // On a tap on nothing, only slot 3's confirm icon is hidden here. The counters were
            // already zeroed by ActiveSlot2 earlier on the same tap.
            icon_ok3.SetActive(false);
        }

        // Slot 3's minigun button, price 100, counted in click1.
        if (hit.collider != null && hit.transform.tag == "menu_minigun3")
        {
            click1 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 100)
            {
                icon_ok3.SetActive(false);
                menu_mainpanel3.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click1 == 1 )
                {
                    // The preview alpha comes from the color field (0.75), as on every slot.
                    SetMinigun3Preview();
                    // Besides setting alpha, the circle helper starts the grow tween to 1.4 by 0.7
                    // over delay.
                    SetCircle3Preview();

                    // The confirm icon moves onto the tapped button at z -5, as on the other
                    // minigun buttons.
                    icon_ok3.gameObject.SetActive(true);
                    icon_ok3.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -5f);


                    click2 = 0;
                    click3 = 0;
                    // Switching to minigun hides the fire and ice objects on slot 3.
                    firegun3.SetActive(false);
                    shootice3.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_minigun.SetActive(true);
                    // Slot 3's hints sit 4.6 units to the left of its marker.
                    hint_panel_minigun.transform.position = new Vector3(active_slot3.transform.position.x - 4.6f, active_slot3.transform.position.y, -5f);
                }
                if(click1 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    minigun3.gameObject.SetActive(true);
                    minigun3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    // The built turret is placed on the marker's position, including its z.
                    minigun3.gameObject.transform.position = active_slot3.gameObject.transform.position;
                    circle3.SetActive(false);
                    menu_mainpanel3.gameObject.SetActive(false);
                    active_slot3.gameObject.SetActive(false);
                    Virtual3.gameObject.SetActive(true);
                    icon_ok3.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 100;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveMinigun = true;
                    isActiveFireGun = false;
                    isActiveShootIce = false;

                    SetClickZero();
                    hint_panel_minigun.SetActive(false);
                }
            }
        }

        // Slot 3's fire turret button, price 120, counted in click2.
        if (hit.collider != null && hit.transform.tag == "menu_firegun3")
        {
            click2 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 120)
            {
                icon_ok3.SetActive(false);
                menu_mainpanel3.gameObject.transform.DOScale(new Vector3(0f,0f,0f),delay);
            }
            else
            {
                 if( click2 == 1 )
                {
                    firegun3.SetActive(true);
                    firegun3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle3.SetActive(true);
                    circle3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle3.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok3.gameObject.SetActive(true);
                    icon_ok3.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click3 = 0;
                    minigun3.SetActive(false);
                    shootice3.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_firegun.SetActive(true);
                    hint_panel_firegun.transform.position = new Vector3(active_slot3.transform.position.x - 4.6f, active_slot3.transform.position.y, -5f);
                }
                if(click2 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    firegun3.gameObject.SetActive(true);
                    firegun3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    firegun3.gameObject.transform.position = active_slot3.gameObject.transform.position;
                    circle3.SetActive(false);
                    menu_mainpanel3.gameObject.SetActive(false);
                    active_slot3.gameObject.SetActive(false);
                    Virtual3.gameObject.SetActive(true);
                    icon_ok3.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 120;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveFireGun = true;
                    isActiveMinigun = false;
                    isActiveShootIce = false;

                    SetClickZero();
                    hint_panel_firegun.SetActive(false);
                }
            }
        }
          
          // Slot 3's ice turret button, price 90, counted in click3.
          if (hit.collider != null && hit.transform.tag == "menu_icegun3")
          {
              click3 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 90)
            {
                 icon_ok3.SetActive(false);
                menu_mainpanel3.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click3 == 1 )
                {
                    shootice3.SetActive(true);
                    shootice3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle3.SetActive(true);
                    circle3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle3.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok3.gameObject.SetActive(true);
                    icon_ok3.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click2 = 0;
                    minigun3.SetActive(false);
                    firegun3.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_minigun.SetActive(false);

                    hint_panel_shootice.SetActive(true);
                    hint_panel_shootice.transform.position = new Vector3(active_slot3.transform.position.x - 4.6f, active_slot3.transform.position.y, -5f);
                }
                if(click3 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    shootice3.gameObject.SetActive(true);
                    shootice3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    shootice3.gameObject.transform.position = active_slot3.gameObject.transform.position;
                    circle3.SetActive(false);
                    menu_mainpanel3.gameObject.SetActive(false);
                    active_slot3.gameObject.SetActive(false);
                    Virtual3.gameObject.SetActive(true);
                    icon_ok3.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 90;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveShootIce = true;
                    isActiveFireGun = false;
                    isActiveMinigun = false;

                    SetClickZero();
                    hint_panel_shootice.SetActive(false);
                }
            }
        }

        // Opens slot 3's upgrade menu over its marker after deactivating every upgrade menu and
        // buy panel.
        if(hit.collider != null && hit.transform.tag == "virtual3")
        {
            HideMenuUpgrades();
            HideMainPanels();

            menu_upgrade3.gameObject.SetActive(true);
            menu_upgrade3.gameObject.transform.position = new Vector3(active_slot3.transform.position.x, active_slot3.transform.position.y, -1f);

            circle3.SetActive(true);
            menu_upgrade3.transform.localScale = new Vector3(0f,0f,0f);
            menu_upgrade3.transform.DOScale(new Vector3(1.4f,1.4f,0f), delay);

            circle3.transform.localScale = new Vector3(0f,0f,0f);
            circle3.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
            
        }

        if(hit.collider != null && hit.transform.tag == "menu_lock3")
        {
            // The lock button shrinks slot 3's upgrade menu over delay; the menu stays active.
            menu_upgrade3.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
        }
        if (hit.collider != null && hit.transform.tag == "minigun3")
        {
            menu_upgrade3.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if (hit.collider != null && hit.transform.tag == "firegun3")
        {
            menu_upgrade3.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if(hit.collider != null && hit.transform.tag == "ShotIce3")
        {
            menu_upgrade3.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }

        // Unlike on slots 1, 2, 4 and 5, the upgrade menu here is only shrunk by a tween and stays
        // active, as on slot 6. Gold is read once before the refunds, and each refund adds to that
        // running value.
        if(hit.collider != null && hit.transform.tag == "menu_sell3")
        {
            isActiveMinigun = minigun3.activeSelf;
            isActiveFireGun = firegun3.activeSelf;
            isActiveShootIce = shootice3.activeSelf;
            active_slot3.gameObject.SetActive(true);          
            minigun3.SetActive(false);
            firegun3.SetActive(false);
            shootice3.SetActive(false);
            menu_upgrade3.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            Virtual3.SetActive(false);
            circle3.SetActive(false);

            // A single read serves all three refunds. A fire turret sold from 255 gold gives 255 +
            // 105 = 360.
            gold = PlayerPrefs.GetInt("gold");
            if( isActiveMinigun == true)
            {
                
                gold = gold + 85;
                txtGold.text = gold + "";
                isActiveMinigun = false;
                PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveFireGun == true)
            {
                gold = gold + 105;
                txtGold.text = gold + "";
                isActiveFireGun = false;
                PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveShootIce == true)
            {
                gold = gold + 75;
                txtGold.text = gold + "";
                isActiveShootIce = false;
                PlayerPrefs.SetInt("gold", gold);
            }
        }
    }

    /// <summary>
    /// Slot 4's flow. A tap on nothing also shrinks upgrade menu 4, and every hint panel sits to
    /// the right of the marker.
    /// </summary>
    void ActiveSlot4(Vector2 worldPoint, RaycastHit2D hit)
    {
        if (hit.collider != null && hit.transform.tag == "Active_Slot4")
        {
            audio_click[0].Play();
            menu_mainpanel1.SetActive(false);
            menu_mainpanel2.SetActive(false);
            menu_mainpanel3.SetActive(false);
            menu_mainpanel4.SetActive(true);
            menu_mainpanel4.gameObject.transform.localScale = new Vector3(0f,0f,0f);
            menu_mainpanel4.transform.DOScale(new Vector3(1.6f,1.6f,0f),delay);
            menu_mainpanel4.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, -1f);
            menu_mainpanel5.SetActive(false);
            menu_mainpanel6.SetActive(false);
           // Both calls only start shrink tweens, so their order here has no effect.
           SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();

            // The preview cleanup runs over slots 1 to 3, 5 and 6.
            if (click1 == 1)
            {
                minigun1.SetActive(minigun1.activeSelf && !active_slot1.activeSelf);
                minigun2.SetActive(minigun2.activeSelf && !active_slot2.activeSelf);
                minigun3.SetActive(minigun3.activeSelf && !active_slot3.activeSelf);
                minigun5.SetActive(minigun5.activeSelf && !active_slot5.activeSelf);
                minigun6.SetActive(minigun6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click1 = 0;
            }

            if(click2 == 1)
            {
                firegun1.SetActive(firegun1.activeSelf && !active_slot1.activeSelf);
                firegun2.SetActive(firegun2.activeSelf && !active_slot2.activeSelf);
                firegun3.SetActive(firegun3.activeSelf && !active_slot3.activeSelf);
                firegun5.SetActive(firegun5.activeSelf && !active_slot5.activeSelf);
                firegun6.SetActive(firegun6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click2 = 0;
            }

            if(click3 == 1)
            {
                shootice1.SetActive(shootice1.activeSelf && !active_slot1.activeSelf);
                shootice2.SetActive(shootice2.activeSelf && !active_slot2.activeSelf);
                shootice3.SetActive(shootice3.activeSelf && !active_slot3.activeSelf);
                shootice5.SetActive(shootice5.activeSelf && !active_slot5.activeSelf);
                shootice6.SetActive(shootice6.activeSelf && !active_slot6.activeSelf);

                 icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok5.SetActive(false);
                icon_ok6.SetActive(false);

                click3 = 0;
            }
        }
        else if(hit.collider == null)
        {
            icon_ok4.SetActive(false);
            // Slot 4 also shrinks its own upgrade menu on an empty tap, alongside the shrink that
            // ActiveSlot1 has already started for all six menus on the same tap.
            menu_upgrade4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
        }

        // Slot 4's minigun button, price 100, counted in click1.
        if (hit.collider != null && hit.transform.tag == "menu_minigun4")
        {
            click1 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 100)
            {
                 icon_ok4.SetActive(false);
                menu_mainpanel4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click1 == 1 )
                {
                    minigun4.SetActive(true);
                    minigun4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle4.SetActive(true);
                    circle4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle4.transform.DOScale((new Vector3(1.4f,0.7f,0f)), delay);
                    icon_ok4.gameObject.SetActive(true);
                    icon_ok4.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -5f);


                    click2 = 0;
                    click3 = 0;
                    firegun4.SetActive(false);
                    shootice4.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_minigun.SetActive(true);
                    // Slot 4's hints are placed 4.6 units to the right of the marker, unlike slots
                    // 2, 3, 5 and 6.
                    hint_panel_minigun.transform.position = new Vector3(active_slot4.transform.position.x + 4.6f, active_slot4.transform.position.y, -5f);
                }
                if(click1 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    minigun4.gameObject.SetActive(true);
                    // Position is set before the alpha here; both come before the marker is
                    // hidden, though its transform would still be readable afterwards.
                    minigun4.gameObject.transform.position = active_slot4.gameObject.transform.position;
                    minigun4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    circle4.SetActive(false);
                    menu_mainpanel4.gameObject.SetActive(false);
                    active_slot4.gameObject.SetActive(false);
                    Virtual4.gameObject.SetActive(true);
                    icon_ok4.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 100;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveMinigun = true;
                    isActiveFireGun = false;
                    isActiveShootIce = false;

                    SetClickZero();
                    hint_panel_minigun.SetActive(false);

                }
            }
        }

        // Slot 4's fire turret button, price 120, counted in click2.
        if (hit.collider != null && hit.transform.tag == "menu_firegun4")
        {
            click2 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 120)
            {
                icon_ok4.SetActive(false);
                menu_mainpanel4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                 if( click2 == 1 )
                {
                    firegun4.SetActive(true);
                    firegun4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle4.SetActive(true);
                    circle4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle4.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok4.gameObject.SetActive(true);
                    icon_ok4.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click3 = 0;
                    minigun4.SetActive(false);
                    shootice4.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_firegun.SetActive(true);
                    hint_panel_firegun.transform.position = new Vector3(active_slot4.transform.position.x + 4.6f, active_slot4.transform.position.y, -5f);
                }
                if(click2 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    firegun4.gameObject.SetActive(true);
                    firegun4.gameObject.transform.position = active_slot4.gameObject.transform.position;
                    firegun4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    circle4.SetActive(false);
                    menu_mainpanel4.gameObject.SetActive(false);
                    active_slot4.gameObject.SetActive(false);
                    Virtual4.gameObject.SetActive(true);
                    icon_ok4.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 120;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveFireGun = true;
                    isActiveMinigun = false;
                    isActiveShootIce = false;

                    SetClickZero();
                    hint_panel_firegun.SetActive(false);
                }
            }
        }
          
          // Slot 4's ice turret button, price 90, counted in click3.
          if (hit.collider != null && hit.transform.tag == "menu_icegun4")
          {
              click3 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 90)
            {
                icon_ok4.SetActive(false);
                menu_mainpanel4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click3 == 1 )
                {
                    shootice4.SetActive(true);
                    shootice4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle4.SetActive(true);
                    circle4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle4.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok4.gameObject.SetActive(true);
                    icon_ok4.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click2 = 0;
                    minigun4.SetActive(false);
                    firegun4.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_minigun.SetActive(false);

                    hint_panel_shootice.SetActive(true);
                    hint_panel_shootice.transform.position = new Vector3(active_slot4.transform.position.x + 4.6f, active_slot4.transform.position.y, -5f);
                }
                if(click3 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    shootice4.gameObject.SetActive(true);
                    shootice4.gameObject.transform.position = active_slot4.gameObject.transform.position;
                    shootice4.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    circle4.SetActive(false);
                    menu_mainpanel4.gameObject.SetActive(false);
                    active_slot4.gameObject.SetActive(false);
                    Virtual4.gameObject.SetActive(true);
                    icon_ok4.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 90;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveShootIce = true;
                    isActiveFireGun = false;
                    isActiveMinigun = false;

                    SetClickZero();
                    hint_panel_shootice.SetActive(false);
                }
            }
          }

        // Opens slot 4's upgrade menu over its marker, with the range circle growing beside it.
        if(hit.collider != null && hit.transform.tag == "virtual4")
        {
            HideMenuUpgrades();
            HideMainPanels();

            menu_upgrade4.gameObject.SetActive(true);
            menu_upgrade4.gameObject.transform.position = new Vector3(active_slot4.transform.position.x, active_slot4.transform.position.y, -1f);

            circle4.SetActive(true);
            menu_upgrade4.transform.localScale = new Vector3(0f,0f,0f);
            menu_upgrade4.transform.DOScale(new Vector3(1.4f,1.4f,0f), delay);

            circle4.transform.localScale = new Vector3(0f,0f,0f);
            circle4.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
            
        }

        if(hit.collider != null && hit.transform.tag == "menu_lock4")
        {
            menu_upgrade4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
        }
        if (hit.collider != null && hit.transform.tag == "minigun4")
        {
            menu_upgrade4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if (hit.collider != null && hit.transform.tag == "firegun4")
        {
            menu_upgrade4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if(hit.collider != null && hit.transform.tag == "ShotIce4")
        {
            menu_upgrade4.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }

        // Slot 4 sell refunds cost minus 15 for the turret standing on the slot.
        if(hit.collider != null && hit.transform.tag == "menu_sell4")
        {
            isActiveMinigun = minigun4.activeSelf;
            isActiveFireGun = firegun4.activeSelf;
            isActiveShootIce = shootice4.activeSelf;
            // The turret flags are read just above, before the hiding; the marker returns so slot
            // 4 can be bought again.
            active_slot4.gameObject.SetActive(true);          
            minigun4.SetActive(false);
            firegun4.SetActive(false);
            shootice4.SetActive(false);
            menu_upgrade4.SetActive(false);
            Virtual4.SetActive(false);
            circle4.SetActive(false);
            // Each refund re-reads gold, adds its amount and clears its flag: 85 for a minigun,
            // 105 for a fire turret, 75 for an ice turret.
            if( isActiveMinigun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 85;
                    txtGold.text = gold + "";
                    isActiveMinigun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveFireGun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 105;
                    txtGold.text = gold + "";
                    isActiveFireGun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveShootIce == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 75;
                    txtGold.text = gold + "";
                    isActiveShootIce = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
        }
    }

    /// <summary>
    /// Slot 5's flow. Its empty-tap branch also shrinks every range circle.
    /// </summary>
    void ActiveSlot5(Vector2 worldPoint, RaycastHit2D hit)
    {
        if (hit.collider != null && hit.transform.tag == "Active_Slot5")
        {
            audio_click[0].Play();
            menu_mainpanel1.SetActive(false);
            menu_mainpanel2.SetActive(false);
            menu_mainpanel3.SetActive(false);
            menu_mainpanel4.SetActive(false);
            menu_mainpanel5.SetActive(true);
            menu_mainpanel5.gameObject.transform.localScale = new Vector3(0f,0f,0f);
            menu_mainpanel5.transform.DOScale(new Vector3(1.6f,1.6f,0f),delay);
            menu_mainpanel5.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, -1f);
            menu_mainpanel6.SetActive(false);
           // Circles, upgrade menus and hint panels are closed before panel 5 shows.
           SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();

            // The preview cleanup runs over slots 1 to 4 and 6.
            if (click1 == 1)
            {
             
                minigun1.SetActive(minigun1.activeSelf && !active_slot1.activeSelf);
                minigun2.SetActive(minigun2.activeSelf && !active_slot2.activeSelf);
                minigun3.SetActive(minigun3.activeSelf && !active_slot3.activeSelf);
                minigun4.SetActive(minigun4.activeSelf && !active_slot4.activeSelf);
                minigun6.SetActive(minigun6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok6.SetActive(false);

                click1 = 0;
            }

            if(click2 == 1)
            {
                firegun1.SetActive(firegun1.activeSelf && !active_slot1.activeSelf);
                firegun2.SetActive(firegun2.activeSelf && !active_slot2.activeSelf);
                firegun3.SetActive(firegun3.activeSelf && !active_slot3.activeSelf);
                firegun4.SetActive(firegun4.activeSelf && !active_slot4.activeSelf);
                firegun6.SetActive(firegun6.activeSelf && !active_slot6.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok6.SetActive(false);

                click2 = 0;
            }

            if(click3 == 1)
            {
                shootice1.SetActive(shootice1.activeSelf && !active_slot1.activeSelf);
                shootice2.SetActive(shootice2.activeSelf && !active_slot2.activeSelf);
                shootice3.SetActive(shootice3.activeSelf && !active_slot3.activeSelf);
                shootice4.SetActive(shootice4.activeSelf && !active_slot4.activeSelf);
                shootice6.SetActive(shootice6.activeSelf && !active_slot6.activeSelf);

                 icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok6.SetActive(false);

                click3 = 0;
            }
        }
        else if(hit.collider == null)
        {
            icon_ok5.SetActive(false);
            // On a tap on nothing, slot 5 additionally tweens all six circles to zero scale.
            SetCircle();
        }

        // Slot 5's minigun button, price 100, counted in click1.
        if (hit.collider != null && hit.transform.tag == "menu_minigun5")
        {
            click1 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 100)
            {
                icon_ok5.SetActive(false);
                menu_mainpanel5.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click1 == 1 )
                {
                    minigun5.SetActive(true);
                    minigun5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle5.SetActive(true);
                    circle5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle5.transform.DOScale((new Vector3(1.4f,0.7f,0f)), delay);
                    icon_ok5.gameObject.SetActive(true);
                    icon_ok5.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -5f);


                    click2 = 0;
                    click3 = 0;
                    firegun5.SetActive(false);
                    shootice5.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_minigun.SetActive(true);
                    // Slot 5's hints are placed 4.6 units to the left of the marker.
                    hint_panel_minigun.transform.position = new Vector3(active_slot5.transform.position.x - 4.6f, active_slot5.transform.position.y, -5f);
                }
                if(click1 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    minigun5.gameObject.SetActive(true);
                    minigun5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    minigun5.gameObject.transform.position = active_slot5.gameObject.transform.position;
                    circle5.SetActive(false);
                    menu_mainpanel5.gameObject.SetActive(false);
                    active_slot5.gameObject.SetActive(false);
                    Virtual5.gameObject.SetActive(true);
                    icon_ok5.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 100;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveMinigun = true;
                    isActiveFireGun = false;
                    isActiveShootIce = false;

                    SetClickZero();
                    hint_panel_minigun.SetActive(false);
                }
            }
        }

        // Slot 5's fire turret button, price 120, counted in click2.
        if (hit.collider != null && hit.transform.tag == "menu_firegun5")
        {
            click2 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 120)
            {
                icon_ok5.SetActive(false);
                menu_mainpanel5.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                 if( click2 == 1 )
                {
                    firegun5.SetActive(true);
                    firegun5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle5.SetActive(true);
                    circle5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle5.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok5.gameObject.SetActive(true);
                    icon_ok5.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click3 = 0;
                    minigun5.SetActive(false);
                    shootice5.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_firegun.SetActive(true);
                    hint_panel_firegun.transform.position = new Vector3(active_slot5.transform.position.x - 4.6f, active_slot5.transform.position.y, -5f);
                }
                if(click2 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    firegun5.gameObject.SetActive(true);
                    firegun5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    firegun5.gameObject.transform.position = active_slot5.gameObject.transform.position;
                    circle5.SetActive(false);
                    menu_mainpanel5.gameObject.SetActive(false);
                    active_slot5.gameObject.SetActive(false);
                    Virtual5.gameObject.SetActive(true);
                    icon_ok5.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 120;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveFireGun = true;
                    isActiveMinigun = false;
                    isActiveShootIce = false;

                    SetClickZero();

                    // After the build, slot 5's minigun and ice objects are hidden once more,
                    // which leaves only the fire turret active on the slot.
                    minigun5.SetActive(false);
                    shootice5.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                }
            }
        }
          
          // Slot 5's ice turret button, price 90, counted in click3.
          if (hit.collider != null && hit.transform.tag == "menu_icegun5")
          {
              click3 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 90)
            {
                icon_ok5.SetActive(false);
                menu_mainpanel5.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                 if( click3 == 1 )
                {
                    shootice5.SetActive(true);
                    shootice5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle5.SetActive(true);
                    circle5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle5.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok5.gameObject.SetActive(true);
                    icon_ok5.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click2 = 0;
                    minigun5.SetActive(false);
                    firegun5.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_minigun.SetActive(false);

                    hint_panel_shootice.SetActive(true);
                    hint_panel_shootice.transform.position = new Vector3(active_slot5.transform.position.x - 4.6f, active_slot5.transform.position.y, -5f);
                }
                if(click3 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    shootice5.gameObject.SetActive(true);
                    shootice5.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    circle5.SetActive(false);
                    menu_mainpanel5.gameObject.SetActive(false);
                    active_slot5.gameObject.SetActive(false);
                    Virtual5.gameObject.SetActive(true);
                    icon_ok5.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 90;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveShootIce = true;
                    isActiveFireGun = false;
                    isActiveMinigun = false;

                    SetClickZero();
                    hint_panel_shootice.SetActive(false);
                }
            }
          }

        // Opens slot 5's upgrade menu over its marker after closing every other menu and buy
        // panel.
        if(hit.collider != null && hit.transform.tag == "virtual5")
        {
            HideMenuUpgrades();
            HideMainPanels();

            menu_upgrade5.gameObject.SetActive(true);
            menu_upgrade5.gameObject.transform.position = new Vector3(active_slot5.transform.position.x, active_slot5.transform.position.y, -1f);

            circle5.SetActive(true);
            menu_upgrade5.transform.localScale = new Vector3(0f,0f,0f);
            menu_upgrade5.transform.DOScale(new Vector3(1.4f,1.4f,0f), delay);

            circle5.transform.localScale = new Vector3(0f,0f,0f);
            circle5.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
            
        }

        if(hit.collider != null && hit.transform.tag == "menu_lock5")
        {
            menu_upgrade5.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
        }
        if (hit.collider != null && hit.transform.tag == "minigun5")
        {
            menu_upgrade5.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if (hit.collider != null && hit.transform.tag == "firegun5")
        {
            menu_upgrade5.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if(hit.collider != null && hit.transform.tag == "ShotIce5")
        {
            menu_upgrade5.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }

        // Slot 5 sell refunds cost minus 15 for the turret standing on the slot.
        if(hit.collider != null && hit.transform.tag == "menu_sell5")
        {
            isActiveMinigun = minigun5.activeSelf;
            isActiveFireGun = firegun5.activeSelf;
            isActiveShootIce = shootice5.activeSelf;
            // The turret flags are already captured above, so hiding the turrets next doesn't
            // change the refund.
            active_slot5.gameObject.SetActive(true);          
            minigun5.SetActive(false);
            firegun5.SetActive(false);
            shootice5.SetActive(false);
            menu_upgrade5.SetActive(false);
            Virtual5.SetActive(false);
            circle5.SetActive(false);
            if( isActiveMinigun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 85;
                    txtGold.text = gold + "";
                    isActiveMinigun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveFireGun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 105;
                    txtGold.text = gold + "";
                    isActiveFireGun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveShootIce == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 75;
                    txtGold.text = gold + "";
                    isActiveShootIce = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
        }
    }

    /// <summary>
    /// Slot 6's flow. A tap on nothing only hides icon_ok6, and a marker tap opens panel 6 after
    /// deactivating the other five.
    /// </summary>
    void ActiveSlot6(Vector2 worldPoint, RaycastHit2D hit)
    {
        if (hit.collider != null && hit.transform.tag == "Active_Slot6")
        {
            audio_click[0].Play();
            menu_mainpanel1.SetActive(false);
            menu_mainpanel2.SetActive(false);
            menu_mainpanel3.SetActive(false);
            menu_mainpanel4.SetActive(false);
            menu_mainpanel5.SetActive(false);
            menu_mainpanel6.SetActive(true);
            menu_mainpanel6.gameObject.transform.localScale = new Vector3(0f,0f,0f);
            menu_mainpanel6.transform.DOScale(new Vector3(1.6f,1.6f,0f),delay);
            menu_mainpanel6.transform.position = new Vector3(hit.transform.position.x, hit.transform.position.y, -1f);
            // Circles, upgrade menus and hint panels are closed before panel 6 shows.
            SetCircle();
            SetDoScaleMenuUpgrade();
            SetHintPanelDisiable();

            // The preview cleanup runs over slots 1 to 5, leaving slot 6's own objects alone.
            if (click1 == 1)
            {
               
                minigun1.SetActive(minigun1.activeSelf && !active_slot1.activeSelf);
                minigun2.SetActive(minigun2.activeSelf && !active_slot2.activeSelf);
                minigun3.SetActive(minigun3.activeSelf && !active_slot3.activeSelf);
                minigun4.SetActive(minigun4.activeSelf && !active_slot4.activeSelf);
                minigun5.SetActive(minigun5.activeSelf && !active_slot5.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);

                click1 = 0;
            }

            if(click2 == 1)
            {
                firegun1.SetActive(firegun1.activeSelf && !active_slot1.activeSelf);
                firegun2.SetActive(firegun2.activeSelf && !active_slot2.activeSelf);
                firegun3.SetActive(firegun3.activeSelf && !active_slot3.activeSelf);
                firegun4.SetActive(firegun4.activeSelf && !active_slot4.activeSelf);
                firegun5.SetActive(firegun5.activeSelf && !active_slot5.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);

                click2 = 0;
            }

            if(click3 == 1)
            {
                shootice1.SetActive(shootice1.activeSelf && !active_slot1.activeSelf);
                shootice2.SetActive(shootice2.activeSelf && !active_slot2.activeSelf);
                shootice3.SetActive(shootice3.activeSelf && !active_slot3.activeSelf);
                shootice4.SetActive(shootice4.activeSelf && !active_slot4.activeSelf);
                shootice5.SetActive(shootice5.activeSelf && !active_slot5.activeSelf);

                icon_ok.SetActive(false);
                icon_ok2.SetActive(false);
                icon_ok3.SetActive(false);
                icon_ok4.SetActive(false);
                icon_ok5.SetActive(false);

                click3 = 0;
            }
        }
        else if(hit.collider == null)
        {
            icon_ok6.SetActive(false);
        }

        // Slot 6's minigun button, price 100, counted in click1.
        if (hit.collider != null && hit.transform.tag == "menu_minigun6")
        {
            click1 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 100)
            {
                icon_ok6.SetActive(false);
                menu_mainpanel6.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click1 == 1 )
                {
                    minigun6.SetActive(true);
                    minigun6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle6.SetActive(true);
                    circle6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle6.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok6.gameObject.SetActive(true);
                    icon_ok6.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -5f);


                    click2 = 0;
                    click3 = 0;
                    shootice6.SetActive(false);
                    firegun6.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_minigun.SetActive(true);
                    // Slot 6's hints are placed 4.6 units to the left of the marker.
                    hint_panel_minigun.transform.position = new Vector3(active_slot6.transform.position.x - 4.6f, active_slot6.transform.position.y, -5f);
                }
                if(click1 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    minigun6.gameObject.SetActive(true);
                    minigun6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    minigun6.gameObject.transform.position = active_slot6.gameObject.transform.position;
                    circle6.SetActive(false);
                    menu_mainpanel6.gameObject.SetActive(false);
                    active_slot6.gameObject.SetActive(false);
                    Virtual6.gameObject.SetActive(true);
                    icon_ok6.SetActive(false);
                    SetClickZero();

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 100;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveMinigun = true;
                    isActiveFireGun = false;
                    isActiveShootIce = false;

                    hint_panel_minigun.SetActive(false);
                }
            }
        }

        // Slot 6's fire turret button, price 120, counted in click2.
        if (hit.collider != null && hit.transform.tag == "menu_firegun6")
        {
            click2 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 120)
            {
                icon_ok6.SetActive(false);
                menu_mainpanel6.gameObject.transform.DOScale(new Vector3(0f,0f,0f),delay);
            }
            else
            {
                 if( click2 == 1 )
                {
                    firegun6.SetActive(true);
                    firegun6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle6.SetActive(true);
                    circle6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle6.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok6.gameObject.SetActive(true);
                    icon_ok6.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click3 = 0;
                    minigun6.SetActive(false);
                    shootice6.SetActive(false);

                    hint_panel_minigun.SetActive(false);
                    hint_panel_shootice.SetActive(false);

                    hint_panel_firegun.SetActive(true);
                    hint_panel_firegun.transform.position = new Vector3(active_slot6.transform.position.x - 4.6f, active_slot6.transform.position.y, -5f);
                }
                if(click2 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    firegun6.gameObject.SetActive(true);
                    firegun6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    firegun6.gameObject.transform.position = active_slot6.gameObject.transform.position;
                    circle6.SetActive(false);
                    menu_mainpanel6.gameObject.SetActive(false);
                    active_slot6.gameObject.SetActive(false);
                    Virtual6.gameObject.SetActive(true);
                    icon_ok6.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 120;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveFireGun = true;
                    isActiveMinigun = false;
                    isActiveShootIce = false;

                    SetClickZero();
                    hint_panel_firegun.SetActive(false);
                }
            }
        }
          
          // Slot 6's ice turret button, price 90, counted in click3.
          if (hit.collider != null && hit.transform.tag == "menu_icegun6")
          {
            click3 ++;
            gold = PlayerPrefs.GetInt("gold");
            if(gold < 90)
            {
                icon_ok6.SetActive(false);
                menu_mainpanel6.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            }
            else
            {
                if( click3 == 1 )
                {
                    shootice6.SetActive(true);
                    shootice6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle6.SetActive(true);
                    circle6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
                    circle6.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
                    icon_ok6.gameObject.SetActive(true);
                    icon_ok6.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y, -2f);


                    click1 = 0;
                    click2 = 0;
                    minigun6.SetActive(false);
                    firegun6.SetActive(false);

                    hint_panel_firegun.SetActive(false);
                    hint_panel_minigun.SetActive(false);

                    hint_panel_shootice.SetActive(true);
                    hint_panel_shootice.transform.position = new Vector3(active_slot6.transform.position.x - 4.6f, active_slot6.transform.position.y, -5f);
                }
                if(click3 == 2)
                {
                    audio_click[1].Play();
                    ManagerOurTroops.gameObject.SetActive(true);
                    shootice6.gameObject.SetActive(true);
                    shootice6.gameObject.transform.position = active_slot6.gameObject.transform.position;
                    shootice6.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
                    circle6.SetActive(false);
                    menu_mainpanel6.gameObject.SetActive(false);
                    active_slot6.gameObject.SetActive(false);
                    Virtual6.gameObject.SetActive(true);
                    icon_ok6.SetActive(false);

                    gold = PlayerPrefs.GetInt("gold");
                    gold = gold - 90;
                    txtGold.text = gold + "";
                    PlayerPrefs.SetInt("gold", gold);

                    isActiveShootIce = true;
                    isActiveFireGun = false;
                    isActiveMinigun = false;

                    SetClickZero();
                    hint_panel_shootice.SetActive(false);
                }
            }
          }

        // Opens slot 6's upgrade menu over its marker, with the range circle growing from zero.
        if(hit.collider != null && hit.transform.tag == "virtual6")
        {
            HideMenuUpgrades();
            HideMainPanels();

            menu_upgrade6.gameObject.SetActive(true);
            menu_upgrade6.gameObject.transform.position = new Vector3(active_slot6.transform.position.x, active_slot6.transform.position.y, -1f);
        
            circle6.SetActive(true);
            menu_upgrade6.transform.localScale = new Vector3(0f,0f,0f);
            menu_upgrade6.transform.DOScale(new Vector3(1.4f,1.4f,0f), delay);
            circle6.transform.localScale = new Vector3(0f,0f,0f);
            circle6.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
            
        }

        // The lock button shrinks slot 6's upgrade menu over delay without deactivating it.
        if(hit.collider != null && hit.transform.tag == "menu_lock6")
        {
            menu_upgrade6.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
        }
        if (hit.collider != null && hit.transform.tag == "minigun6")
        {
            menu_upgrade6.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if (hit.collider != null && hit.transform.tag == "firegun6")
        {
            menu_upgrade6.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }
        if(hit.collider != null && hit.transform.tag == "ShotIce6")
        {
            menu_upgrade6.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            SetCircle();
        }

        // Slot 6 sell shrinks the upgrade menu with a tween and refunds cost minus 15 for the
        // turret standing on the slot.
        if(hit.collider != null && hit.transform.tag == "menu_sell6")
        {
            isActiveMinigun = minigun6.activeSelf;
            isActiveFireGun = firegun6.activeSelf;
            isActiveShootIce = shootice6.activeSelf;
            // The marker comes back and the slot's turrets, tap target and circle go; the flags
            // were read above, before the hiding.
            active_slot6.gameObject.SetActive(true);          
            minigun6.SetActive(false);
            firegun6.SetActive(false);
            shootice6.SetActive(false);
            menu_upgrade6.gameObject.transform.DOScale(new Vector3(0f,0f,0f), delay);
            Virtual6.SetActive(false);
            circle6.SetActive(false);
            // Each refund re-reads gold from PlayerPrefs, so a minigun sold from 275 gold gives
            // 275 + 85 = 360.
            if( isActiveMinigun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 85;
                    txtGold.text = gold + "";
                    isActiveMinigun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveFireGun == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 105;
                    txtGold.text = gold + "";
                    isActiveFireGun = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
            if(isActiveShootIce == true)
            {
                    gold =  PlayerPrefs.GetInt("gold");
                    gold = gold + 75;
                    txtGold.text = gold + "";
                    isActiveShootIce = false;
                    PlayerPrefs.SetInt("gold", gold);
            }
        }
    }

    /// <summary>
    /// Shrinks all six range circles to zero over delay while leaving them active. A later preview
    /// or tap-target tap grows them again.
    /// </summary>
    void SetCircle()
    {
        circle1.transform.DOScale(new Vector3(0f, 0f, 0f), delay);
        circle2.transform.DOScale(new Vector3(0f, 0f, 0f), delay);
        circle3.transform.DOScale(new Vector3(0f, 0f, 0f), delay);
        circle4.transform.DOScale(new Vector3(0f, 0f, 0f), delay);
        circle5.transform.DOScale(new Vector3(0f, 0f, 0f), delay);
        circle6.transform.DOScale(new Vector3(0f, 0f, 0f), delay);
    }

    /// <summary>
    /// Deactivates all six upgrade menus at once. The tap-target handlers call it before opening
    /// one, so only the tapped slot's menu shows.
    /// </summary>
    void HideMenuUpgrades()
    {
        menu_upgrade.SetActive(false);
        menu_upgrade2.SetActive(false);
        menu_upgrade3.SetActive(false);
        menu_upgrade4.SetActive(false);
        menu_upgrade5.SetActive(false);
        menu_upgrade6.SetActive(false);
    }

    /// <summary>
    /// Activates slot 3's minigun at the preview alpha; the build step later sets it to full alpha.
    /// </summary>
    void SetMinigun3Preview()
    {
        minigun3.SetActive(true);
        minigun3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
    }

    /// <summary>
    /// Shows slot 3's range circle at the preview alpha and starts its grow tween to 1.4 by 0.7
    /// over delay.
    /// </summary>
    void SetCircle3Preview()
    {
        circle3.SetActive(true);
        circle3.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, color);
        circle3.transform.DOScale(new Vector3(1.4f,0.7f,0f), delay);
    }

    /// <summary>
    /// Hides all three hint panels; every marker tap calls it before showing a new buy panel.
    /// </summary>
    void SetHintPanelDisiable()
    {
        hint_panel_minigun.SetActive(false);
        hint_panel_firegun.SetActive(false);
        hint_panel_shootice.SetActive(false);
    }

    /// <summary>
    /// Hides all eighteen turret objects on all six slots, previews and built turrets alike.
    /// Markers, tap targets and gold are left as they are.
    /// </summary>
    void SetOutTroopsDisiable()
    {
        minigun1.SetActive(false);
        minigun2.SetActive(false);
        minigun3.SetActive(false);
        minigun4.SetActive(false);
        minigun5.SetActive(false);
        minigun6.SetActive(false);
        firegun1.SetActive(false);
        firegun2.SetActive(false);
        firegun3.SetActive(false);
        firegun4.SetActive(false);
        firegun5.SetActive(false);
        firegun6.SetActive(false);
        shootice1.SetActive(false);
        shootice2.SetActive(false);
        shootice3.SetActive(false);
        shootice4.SetActive(false);
        shootice5.SetActive(false);
        shootice6.SetActive(false);
    }
}
