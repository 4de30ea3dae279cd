/*
 * Runs three cooldown abilities, a rocket strike, a paratrooper drop and a landmine field, each
 * with a UI Image whose fillAmount grows every frame and serves as its charge bar. Pressing an
 * ability's button with a full bar arms it after a short coroutine delay and shows its aiming
 * area. The next mouse release is turned into a world point and tested with a zero-length 2D
 * raycast, and objects spawn only when the hit collider carries one of that ability's listed tags.
 * Firing resets the bar to zero, while each "Enable" button cancels the armed state without
 * spending the charge. Arming the rocket disarms the paratroopers and the reverse, and every
 * ability button pauses the hero object when one is assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TestManager2 : MonoBehaviour
{
    /// <summary>
    /// Each ability has a pair of buttons: the main one arms it when its bar is full, and the
    /// "Enable" one is shown while armed and cancels it when pressed.
    /// </summary>
    public Button Button_Rocket, Button_Rocket_Enable;
    /// <summary>
    /// Taken from Button_Rocket in Start; its fillAmount is the rocket charge, where 1 means ready.
    /// </summary>
    private Image Image_Rocket;
    /// <summary>
    /// Fill gained per second by each bar; for example 0.05 takes 20 seconds to go from 0 to 1.
    /// </summary>
    public float SpeedRocket, SpeedDeant, SpeedLandmine;
    /// <summary>
    /// click counts presses of the rocket cancel button and returns to 0 within the same press;
    /// click2 is set back to 0 2.5 seconds after a rocket strike.
    /// </summary>
    private int click, click2;
    public GameObject VirtualLandRocket;
    public GameObject VirtualPlane;
    public GameObject Virtual;
    /// <summary>
    /// Holds the tap position in world space and is then reused for each rocket's spawn point.
    /// </summary>
    Vector3 point;

    public GameObject Rocket1, Rocket2, Rocket3;
    /// <summary>
    /// True while the rocket is armed; Update calls FireRocket every frame while it holds.
    /// </summary>
    bool isFullRocket;

    public Button Button_desant, Button_desant_enable;
    private Image Image_desant;
    public GameObject VirtualLand;
    public GameObject Desant;

    /// <summary>
    /// Last paratrooper group spawned; it stays set after the drop so Update can act on it later.
    /// </summary>
    private GameObject droppedDesant;
    /// <summary>
    /// Set 0.12 seconds after the desant button is pressed and cleared on a drop or cancel;
    /// InstantiateDesant does nothing while it is false.
    /// </summary>
    bool isDesant;

    public Button Button_Landmine, Button_Lamine_Enable;
    public Image Image_Landmine;
    public GameObject VirtualLandMine;
    public GameObject Landmine;
    /// <summary>
    /// Same role for the landmine, read by InstantiateLandmine.
    /// </summary>
    bool isLandmine;
    /// <summary>
    /// Positions of the second to fourth landmines, recomputed on every mouse release relative to
    /// the tap point.
    /// </summary>
    private Vector2 worldPoint2;
    private Vector2 worldPoint3;
    private Vector2 worldPoint4;
    /// <summary>
    /// Optional; when assigned, pressing any ability button stops its movement through
    /// HeroDesantParent.
    /// </summary>
    public GameObject HeroOngGiaParent;

    void Start()
    {

        // When Button_Landmine is missing, Image_Landmine keeps whatever value the inspector gave
        // it, since the field is public.
        if (Button_Landmine != null)
        {
            Image_Landmine = Button_Landmine.GetComponent<Image>();
        }
        else
        {
            print("landmine null");
        }
        // The landmine pool is created here, before InstantiateLandmine calls Spawn on the same
        // prefab.
        Landmine.CreatePool();
        // These two lines need both buttons assigned; a missing button makes the call throw and
        // the rest of Start does not run.
        Image_desant = Button_desant.GetComponent<Image>();
        Image_Rocket = Button_Rocket.GetComponent<Image>();
        click = 0;
        click2 = 0;
    }

    void Update()
    {
        // Image keeps fillAmount within 0 to 1, so each bar settles at exactly 1, the value the
        // click handlers compare against.
        if (Image_Landmine != null)
        {
            Image_Landmine.fillAmount += Time.deltaTime * SpeedLandmine;
        }

        if (Image_Rocket != null)
        {
            Image_Rocket.fillAmount += Time.deltaTime * SpeedRocket;
        }

        if (Image_desant != null)
        {
            // Once the desant bar is full and a group has been dropped, DeleteDesant2 is called on
            // that group on every frame this holds, because droppedDesant is not cleared here;
            // only a new drop resetting the bar ends it.
            if (Image_desant.fillAmount == 1 && droppedDesant != null)
            {
                droppedDesant.GetComponent<DesantParent4>().DeleteDesant2();
            }
            else
            {
                Image_desant.fillAmount += SpeedDeant * Time.deltaTime;
            }
        }

        // FireRocket reads the mouse release itself, so while armed a tap is checked for the
        // rocket strike before the paratrooper and landmine checks below.
        if (isFullRocket)
        {
            FireRocket();
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Only x and y of the converted point are kept, as the raycast and spawns here are 2D.
            Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The tested and spawn point sits 0.2 units above the tap. Example: a tap at (1, 1)
            // gives (1, 1.2), and the extra mines go to (1.5, 1.2), (1.2, 0.9) and (1.7, 0.8).
            worldPoint = new Vector2(worldPoint.x, worldPoint.y + 0.2f);

            worldPoint2 = new Vector2(worldPoint.x + 0.5f, worldPoint.y);
            worldPoint3 = new Vector2(worldPoint.x + 0.2f, worldPoint.y - 0.3f);
            worldPoint4 = new Vector2(worldPoint.x + 0.7f, worldPoint.y - 0.4f);
            // A zero direction makes the raycast test only the colliders at that point.
            RaycastHit2D hit = Physics2D.Raycast(worldPoint, Vector2.zero);
            // Both calls receive the same hit and each spawns only when its own flag is set, so a
            // single tap can place paratroopers and mines together if both are armed.
            InstantiateDesant(worldPoint, hit);
            InstantiateLandmine(worldPoint, hit);
        }

    }

    void FireRocket()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Unlike Update, this point is not shifted up before the raycast.
            point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            var tapPoint = point;
            // The tap coordinates are stored in PlayerPrefs under "x", "y" and "z", with z always
            // 0; this class never reads them back.
            PlayerPrefs.SetFloat("x", point.x);
            PlayerPrefs.SetFloat("y", point.y);
            PlayerPrefs.SetFloat("z", 0);
            RaycastHit2D hit = Physics2D.Raycast(point, Vector3.zero);
            // Rockets spawn at height 6 above the tap's x, at depth -6.5.
            point = new Vector3(point.x, 6f, -6.5f);
            // Each alternative checks the collider before reading the tag, because && binds
            // tighter than ||; with no hit or an unlisted tag the test is false and the rocket
            // stays armed for the next tap.
            if (hit.collider != null && hit.transform.tag == "VirtualRocket" ||
           (hit.collider != null && hit.transform.tag == "herodesant") ||
           (hit.collider != null && hit.transform.tag == "soldiermap2") ||
           (hit.collider != null && hit.transform.tag == "soldier2") ||
           (hit.collider != null && hit.transform.tag == "moto") ||
           (hit.collider != null && hit.transform.tag == "EnemyJeep") ||
           (hit.collider != null && hit.transform.tag == "tank") ||
           (hit.collider != null && hit.transform.tag == "doctor") ||
           (hit.collider != null && hit.transform.tag == "helicopter") ||
           (hit.collider != null && hit.transform.tag == "Desant") ||
           (hit.collider != null && hit.transform.tag == "tankm") ||
           (hit.collider != null && hit.transform.tag == "ship") ||
           (hit.collider != null && hit.transform.tag == "cyberman") ||
           (hit.collider != null && hit.transform.tag == "airship") ||
           (hit.collider != null && hit.transform.tag == "dron") ||
           (hit.collider != null && hit.transform.tag == "soldier") ||
           (hit.collider != null && hit.transform.tag == "ShotIce1") ||

           (hit.collider != null && hit.transform.tag == "ShotIce2") ||
           (hit.collider != null && hit.transform.tag == "ShotIce3") ||
           (hit.collider != null && hit.transform.tag == "ShotIce4") ||
           (hit.collider != null && hit.transform.tag == "ShotIce5") ||
           (hit.collider != null && hit.transform.tag == "ShotIce6") ||
           (hit.collider != null && hit.transform.tag == "shootice7") ||
           (hit.collider != null && hit.transform.tag == "shootice8") ||
           (hit.collider != null && hit.transform.tag == "ShotIce9") ||
           (hit.collider != null && hit.transform.tag == "ShotIce10") ||
           (hit.collider != null && hit.transform.tag == "minigun1") ||
           (hit.collider != null && hit.transform.tag == "minigun2") ||
           (hit.collider != null && hit.transform.tag == "minigun3") ||
           (hit.collider != null && hit.transform.tag == "minigun4") ||
           (hit.collider != null && hit.transform.tag == "minigun5") ||
           (hit.collider != null && hit.transform.tag == "minigun6") ||
           (hit.collider != null && hit.transform.tag == "minigun7") ||
           (hit.collider != null && hit.transform.tag == "minigun8") ||
           (hit.collider != null && hit.transform.tag == "minigun9") ||

           (hit.collider != null && hit.transform.tag == "minigun10") ||
           (hit.collider != null && hit.transform.tag == "firegun1") ||
           (hit.collider != null && hit.transform.tag == "firegun2") ||
           (hit.collider != null && hit.transform.tag == "firegun3") ||
           (hit.collider != null && hit.transform.tag == "firegun4") ||
           (hit.collider != null && hit.transform.tag == "firegun5") ||
           (hit.collider != null && hit.transform.tag == "firegun6") ||
           (hit.collider != null && hit.transform.tag == "firegun7") ||
           (hit.collider != null && hit.transform.tag == "firegun8") ||

           (hit.collider != null && hit.transform.tag == "firegun9") ||
           (hit.collider != null && hit.transform.tag == "firegun10") ||
           (hit.collider != null && hit.transform.tag == "rocketgun1") ||
           (hit.collider != null && hit.transform.tag == "rocketgun2") ||
           (hit.collider != null && hit.transform.tag == "rocketgun3") ||
           (hit.collider != null && hit.transform.tag == "rocketgun4") ||
           (hit.collider != null && hit.transform.tag == "rocketgun5") ||
           (hit.collider != null && hit.transform.tag == "rocketgun6") ||
           (hit.collider != null && hit.transform.tag == "rocketgun7") ||
           (hit.collider != null && hit.transform.tag == "rocketgun8") ||

           (hit.collider != null && hit.transform.tag == "rocketgun9") ||
           (hit.collider != null && hit.transform.tag == "rocketgun10") ||
           (hit.collider != null && hit.transform.tag == "lasergun1") ||
           (hit.collider != null && hit.transform.tag == "lasergun2") ||
           (hit.collider != null && hit.transform.tag == "lasergun10") ||
           (hit.collider != null && hit.transform.tag == "lasergun3") ||
           (hit.collider != null && hit.transform.tag == "lasergun4") ||
           (hit.collider != null && hit.transform.tag == "lasergun5") ||
           (hit.collider != null && hit.transform.tag == "lasergun6") ||
           (hit.collider != null && hit.transform.tag == "lasergun7") ||
           (hit.collider != null && hit.transform.tag == "lasergun8") ||
           (hit.collider != null && hit.transform.tag == "lasergun9"))
            {
                // Offsets are cumulative: a tap at x = 2 puts Rocket1 at (2, 6), Rocket2 at (1, 7)
                // and Rocket3 at (3, 7.5).
                Instantiate(Rocket1, point, Rocket1.transform.rotation);
                point = new Vector3(point.x - 1f, point.y + 1f, -6.5f);
                Instantiate(Rocket2, point, Rocket2.transform.rotation);
                point = new Vector3(point.x + 2f, point.y + 0.5f, -6.5f);
                Instantiate(Rocket3, point, Rocket3.transform.rotation);
                // Virtual is moved right away to 0.65 below the tap, but only made active after
                // the 1.73 second delay in ActiveVirtual.
                StartCoroutine(ActiveVirtual());
                Virtual.transform.position = new Vector3(tapPoint.x, tapPoint.y - 0.65f, -6.5f);
                StartCoroutine(DisableVirtualLand());
                // Spending the charge: the bar restarts from 0 and the cancel button gives way to
                // the normal one.
                Image_Rocket.fillAmount = 0;
                Button_Rocket_Enable.gameObject.SetActive(false);
                Button_Rocket.gameObject.SetActive(true);
                VirtualPlane.SetActive(true);
                // The VirtualPlane object must carry a VirtualPlane component, or the next line
                // throws.
                VirtualPlane virtualPlane = VirtualPlane.GetComponent<VirtualPlane>();
                virtualPlane.ismove = false;
                StartCoroutine(SetClick2());
                // Clearing the flag ends the per-frame FireRocket calls from Update.
                isFullRocket = false;
            }
        }
    }

    IEnumerator ActiveVirtual()
    {
        yield return new WaitForSeconds(1.73f);
        Virtual.SetActive(true);
    }

    IEnumerator DisableVirtualLand()
    {
        // The rocket aiming area stays visible for 2.5 seconds after the strike before it is
        // hidden.
        yield return new WaitForSeconds(2.5f);
        VirtualLandRocket.SetActive(false);
    }

    IEnumerator SetClick2()
    {
        yield return new WaitForSeconds(2.5f);
        click2 = 0;
    }

    /// <summary>
    /// Arms rocket targeting only with a full bar. It disarms the desant and hides its aiming area
    /// and cancel button, and it stops the hero and stores its animation.
    /// </summary>
    public void CickButtonRocket()
    {
        // The check needs exactly 1, which Update's clamped fill reaches after 1 / SpeedRocket
        // seconds from empty.
        if (Image_Rocket.fillAmount == 1)
        {
            // The flag is set 0.12 seconds later rather than here, so the mouse release of this
            // same button press is not read by FireRocket as a target tap.
            StartCoroutine(ActiveVirtualLandRocket());
            Button_Rocket_Enable.gameObject.SetActive(true);
            VirtualLand.SetActive(false);
            Button_desant_enable.gameObject.SetActive(false);
            isDesant = false;
            if (HeroOngGiaParent != null)
            {
                // The assigned hero object must carry HeroDesantParent, or the next line throws.
                HeroDesantParent hero = HeroOngGiaParent.GetComponent<HeroDesantParent>();
                hero.movePlayer = false;
                hero.SaveAnim();
            }
        }
    }
    IEnumerator ActiveVirtualLandRocket()
    {
        yield return new WaitForSeconds(0.12f);
        isFullRocket = true;
        VirtualLandRocket.SetActive(true);
    }
    IEnumerator DisableVirtualLandRocket()
    {
        yield return new WaitForSeconds(0.15f);
        VirtualLandRocket.SetActive(false);
    }

    public void ClickButtonRocketEnable()
    {
        // click is reset to 0 inside the branch, so each press moves it from 0 to 1 and takes the
        // branch.
        click++;
        if (click == 1)
        {
            Button_Rocket.gameObject.SetActive(true);
            Button_Rocket_Enable.gameObject.SetActive(false);
            click = 0;
            VirtualLandRocket.SetActive(false);
            // "buttonrocket" is written as 0 in PlayerPrefs on cancel; this class does not read
            // it.
            PlayerPrefs.SetInt("buttonrocket", 0);
            // The charge is not spent: the bar stays full, so the rocket button can arm again at
            // once.
            isFullRocket = false;
        }
    }

    /// <summary>
    /// Arms paratrooper aiming with a full bar. It disarms and hides rocket targeting and pauses the
    /// hero, the same way the rocket button does.
    /// </summary>
    public void ClickButtonDesant()
    {
        // Same exact-1 rule as the rocket button, with the fill rate SpeedDeant.
        if (Image_desant.fillAmount == 1)
        {
            Button_desant_enable.gameObject.SetActive(true);
            // As with the rocket, isDesant turns on 0.12 seconds later so the button's own mouse
            // release does not drop paratroopers.
            StartCoroutine(ActiveVirtualLandDesant());
            Button_Rocket_Enable.gameObject.SetActive(false);
            VirtualLandRocket.SetActive(false);
            isFullRocket = false;
            if (HeroOngGiaParent != null)
            {
                HeroDesantParent hero = HeroOngGiaParent.GetComponent<HeroDesantParent>();
                hero.movePlayer = false;
                hero.SaveAnim();
            }
        }
    }
    IEnumerator ActiveVirtualLandDesant()
    {
        yield return new WaitForSeconds(0.12f);
        VirtualLand.SetActive(true);
        isDesant = true;
    }

    public void ClickButtonDesantEnable()
    {
        // Cancels aiming without touching Image_desant, so the charge stays full.
        Button_desant_enable.gameObject.SetActive(false);
        Button_desant.gameObject.SetActive(true);
        VirtualLand.SetActive(false);
        isDesant = false;
    }

    private void InstantiateDesant(Vector2 worldPoint, RaycastHit2D hit)
    {
        // With isDesant false the tap is ignored here, whatever it hit.
        if (isDesant)
        {
            // Tags compare as exact strings, so spellings such as "shootice7" and "lasergun10" must
            // match the tag names as defined. The order of the alternatives has no effect.
            if (hit.collider != null && hit.transform.tag == "VirtualLand" ||
           (hit.collider != null && hit.transform.tag == "herodesant" ||
           (hit.collider != null && hit.transform.tag == "soldiermap2" ||
           (hit.collider != null && hit.transform.tag == "soldier2" ||
           (hit.collider != null && hit.transform.tag == "EnemyJeep" ||
           (hit.collider != null && hit.transform.tag == "dron" ||
           (hit.collider != null && hit.transform.tag == "soldier" ||
           (hit.collider != null && hit.transform.tag == "tank" ||
           (hit.collider != null && hit.transform.tag == "doctor" ||
           (hit.collider != null && hit.transform.tag == "helicopter" ||
           (hit.collider != null && hit.transform.tag == "moto" ||
           (hit.collider != null && hit.transform.tag == "tankm" ||
           (hit.collider != null && hit.transform.tag == "ship" ||
           (hit.collider != null && hit.transform.tag == "cyberman" ||
           (hit.collider != null && hit.transform.tag == "airship" ||
           (hit.collider != null && hit.transform.tag == "ShotIce1" ||
           (hit.collider != null && hit.transform.tag == "ShotIce2" ||
           (hit.collider != null && hit.transform.tag == "ShotIce3" ||
           (hit.collider != null && hit.transform.tag == "ShotIce4" ||
           (hit.collider != null && hit.transform.tag == "ShotIce5" ||
           (hit.collider != null && hit.transform.tag == "ShotIce6" ||
           (hit.collider != null && hit.transform.tag == "shootice7" ||
           (hit.collider != null && hit.transform.tag == "shootice8" ||
           (hit.collider != null && hit.transform.tag == "ShotIce9" ||
           (hit.collider != null && hit.transform.tag == "ShotIce10" ||
           (hit.collider != null && hit.transform.tag == "minigun1" ||
           (hit.collider != null && hit.transform.tag == "minigun2" ||
           (hit.collider != null && hit.transform.tag == "minigun3" ||
           (hit.collider != null && hit.transform.tag == "minigun4" ||
           (hit.collider != null && hit.transform.tag == "minigun5" ||
           (hit.collider != null && hit.transform.tag == "minigun6" ||
           (hit.collider != null && hit.transform.tag == "minigun7" ||
           (hit.collider != null && hit.transform.tag == "minigun8" ||
           (hit.collider != null && hit.transform.tag == "minigun9" ||
           (hit.collider != null && hit.transform.tag == "minigun10" ||
           (hit.collider != null && hit.transform.tag == "firegun1" ||
           (hit.collider != null && hit.transform.tag == "firegun2" ||
           (hit.collider != null && hit.transform.tag == "firegun3" ||
           (hit.collider != null && hit.transform.tag == "firegun4" ||

           (hit.collider != null && hit.transform.tag == "firegun5" ||
           (hit.collider != null && hit.transform.tag == "firegun6" ||
           (hit.collider != null && hit.transform.tag == "firegun7" ||
           (hit.collider != null && hit.transform.tag == "firegun8" ||
           (hit.collider != null && hit.transform.tag == "firegun9" ||
           (hit.collider != null && hit.transform.tag == "firegun10" ||
           (hit.collider != null && hit.transform.tag == "rocketgun1" ||
           (hit.collider != null && hit.transform.tag == "rocketgun2" ||
           (hit.collider != null && hit.transform.tag == "rocketgun3" ||
           (hit.collider != null && hit.transform.tag == "rocketgun4" ||
           (hit.collider != null && hit.transform.tag == "rocketgun5" ||
           (hit.collider != null && hit.transform.tag == "rocketgun6" ||
           (hit.collider != null && hit.transform.tag == "rocketgun7" ||
           (hit.collider != null && hit.transform.tag == "rocketgun8" ||
           (hit.collider != null && hit.transform.tag == "rocketgun9" ||
           (hit.collider != null && hit.transform.tag == "rocketgun10" ||
           (hit.collider != null && hit.transform.tag == "lasergun1" ||
           (hit.collider != null && hit.transform.tag == "lasergun2" ||
           (hit.collider != null && hit.transform.tag == "lasergun3" ||
           (hit.collider != null && hit.transform.tag == "lasergun4" ||
           (hit.collider != null && hit.transform.tag == "lasergun5" ||
           (hit.collider != null && hit.transform.tag == "lasergun6" ||
           (hit.collider != null && hit.transform.tag == "lasergun7" ||
           (hit.collider != null && hit.transform.tag == "lasergun8" ||
           (hit.collider != null && hit.transform.tag == "lasergun9" ||
           (hit.collider != null && hit.transform.tag == "lasergun10")))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))
            {
                // The spawned paratroopers are kept in droppedDesant so that Update can call
                // DeleteDesant2 on them once the desant bar is full again.
                droppedDesant = Instantiate(Desant, worldPoint, hit.transform.rotation);
                // Resetting the bar also stops Update from calling DeleteDesant2 until the bar
                // fills again.
                Image_desant.fillAmount = 0;
                Button_desant_enable.gameObject.SetActive(false);
                Button_desant.gameObject.SetActive(true);
                VirtualLand.SetActive(false);
                isDesant = false;
            }
        }
    }

    private void InstantiateLandmine(Vector2 worldPoint, RaycastHit2D hit)
    {
        // With isLandmine false the tap is ignored here, whatever it hit.
        if (isLandmine)
        {
            // Each ability has its own list: here "VirtualLandmine" and "dynamite2" are accepted,
            // while a collider tagged "moto" places no mines although the rocket and paratroopers
            // accept it; "herodesant" appears twice, which changes nothing.
            if (hit.collider != null && hit.transform.tag == "VirtualLandmine" ||
            (hit.collider != null && hit.transform.tag == "dynamite2" ||
            (hit.collider != null && hit.transform.tag == "herodesant" ||
            (hit.collider != null && hit.transform.tag == "soldiermap2" ||
           (hit.collider != null && hit.transform.tag == "soldier2" ||
           (hit.collider != null && hit.transform.tag == "EnemyJeep" ||
           (hit.collider != null && hit.transform.tag == "soldier" ||
           (hit.collider != null && hit.transform.tag == "tankm" ||
           (hit.collider != null && hit.transform.tag == "ship" ||
           (hit.collider != null && hit.transform.tag == "cyberman" ||
           (hit.collider != null && hit.transform.tag == "airship" ||
           (hit.collider != null && hit.transform.tag == "dron" ||
           (hit.collider != null && hit.transform.tag == "herodesant" ||
           (hit.collider != null && hit.transform.tag == "tank" ||
           (hit.collider != null && hit.transform.tag == "doctor" ||
           (hit.collider != null && hit.transform.tag == "helicopter" ||
           (hit.collider != null && hit.transform.tag == "ShotIce1" ||
           (hit.collider != null && hit.transform.tag == "ShotIce2" ||
           (hit.collider != null && hit.transform.tag == "ShotIce3" ||
           (hit.collider != null && hit.transform.tag == "ShotIce4" ||
           (hit.collider != null && hit.transform.tag == "ShotIce5" ||
           (hit.collider != null && hit.transform.tag == "ShotIce6" ||
           (hit.collider != null && hit.transform.tag == "shootice7" ||
           (hit.collider != null && hit.transform.tag == "shootice8" ||
           (hit.collider != null && hit.transform.tag == "ShotIce9" ||
           (hit.collider != null && hit.transform.tag == "ShotIce10" ||
           (hit.collider != null && hit.transform.tag == "minigun1" ||
           (hit.collider != null && hit.transform.tag == "minigun2" ||
           (hit.collider != null && hit.transform.tag == "minigun3" ||
           (hit.collider != null && hit.transform.tag == "minigun4" ||
           (hit.collider != null && hit.transform.tag == "minigun5" ||
           (hit.collider != null && hit.transform.tag == "minigun6" ||
           (hit.collider != null && hit.transform.tag == "minigun7" ||
           (hit.collider != null && hit.transform.tag == "minigun8" ||
           (hit.collider != null && hit.transform.tag == "minigun9" ||
           (hit.collider != null && hit.transform.tag == "minigun10" ||
           (hit.collider != null && hit.transform.tag == "firegun1" ||
           (hit.collider != null && hit.transform.tag == "firegun2" ||
           (hit.collider != null && hit.transform.tag == "firegun3" ||
           (hit.collider != null && hit.transform.tag == "firegun4" ||

           (hit.collider != null && hit.transform.tag == "firegun5" ||
           (hit.collider != null && hit.transform.tag == "firegun6" ||
           (hit.collider != null && hit.transform.tag == "firegun7" ||
           (hit.collider != null && hit.transform.tag == "firegun8" ||
           (hit.collider != null && hit.transform.tag == "firegun9" ||
           (hit.collider != null && hit.transform.tag == "firegun10" ||
           (hit.collider != null && hit.transform.tag == "rocketgun1" ||
           (hit.collider != null && hit.transform.tag == "rocketgun2" ||
           (hit.collider != null && hit.transform.tag == "rocketgun3" ||
           (hit.collider != null && hit.transform.tag == "rocketgun4" ||
           (hit.collider != null && hit.transform.tag == "rocketgun5" ||
           (hit.collider != null && hit.transform.tag == "rocketgun6" ||
           (hit.collider != null && hit.transform.tag == "rocketgun7" ||
           (hit.collider != null && hit.transform.tag == "rocketgun8" ||
           (hit.collider != null && hit.transform.tag == "rocketgun9" ||
           (hit.collider != null && hit.transform.tag == "rocketgun10" ||
           (hit.collider != null && hit.transform.tag == "lasergun1" ||
           (hit.collider != null && hit.transform.tag == "lasergun2" ||
           (hit.collider != null && hit.transform.tag == "lasergun3" ||
           (hit.collider != null && hit.transform.tag == "lasergun4" ||
           (hit.collider != null && hit.transform.tag == "lasergun5" ||
           (hit.collider != null && hit.transform.tag == "lasergun6" ||
           (hit.collider != null && hit.transform.tag == "lasergun7" ||
           (hit.collider != null && hit.transform.tag == "lasergun8" ||
           (hit.collider != null && hit.transform.tag == "lasergun9" ||
            (hit.collider != null && hit.transform.tag == "lasergun10"))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))))
            {
                // All four mines take the rotation of the hit object, and their positions come
                // from the offsets computed in Update for the same tap.
                Landmine.Spawn(worldPoint, hit.transform.rotation);
                Landmine.Spawn(worldPoint2, hit.transform.rotation);
                Landmine.Spawn(worldPoint3, hit.transform.rotation);
                Landmine.Spawn(worldPoint4, hit.transform.rotation);
                // Only the cancel button is hidden here; Button_Landmine is not deactivated when
                // arming, so it needs no re-enabling.
                Image_Landmine.fillAmount = 0;
                Button_Lamine_Enable.gameObject.SetActive(false);
                VirtualLandMine.SetActive(false);
                isLandmine = false;
            }
        }
    }
    IEnumerator DisableIconX()
    {
        yield return new WaitForSeconds(1f);
    }
    IEnumerator ActiveVirtualLandmine()
    {
        // Same 0.12 second delay as the other abilities before mines can be placed.
        yield return new WaitForSeconds(0.12f);
        VirtualLandMine.SetActive(true);
        isLandmine = true;
    }
    public void ClickButtonLandmine()
    {
        // Same exact-1 rule, with SpeedLandmine; unlike the rocket and desant buttons, this one
        // leaves the other abilities armed.
        if (Image_Landmine.fillAmount == 1)
        {
            Button_Lamine_Enable.gameObject.SetActive(true);
            StartCoroutine(ActiveVirtualLandmine());
            if (HeroOngGiaParent != null)
            {
                HeroDesantParent hero = HeroOngGiaParent.GetComponent<HeroDesantParent>();
                hero.movePlayer = false;
                hero.SaveAnim();
            }
        }
    }

    public void ClickButtonLamineEnable()
    {
        // Cancels aiming without touching Image_Landmine, so the charge stays full.
        Button_Lamine_Enable.gameObject.SetActive(false);
        VirtualLandMine.SetActive(false);
        isLandmine = false;
    }

}
