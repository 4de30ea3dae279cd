/*
 * Runs an in-game item box for three consumables (dynamite, an ice bomb and a laser strike) and a
 * coin shop that sells them, keeping the coin balance and the item counts in PlayerPrefs. A button
 * handler selects an item through a press counter and cancels the other two items. A short
 * coroutine delay then raises that item's armed flag. Update polls those flags each frame. On the
 * next left-mouse release over a collider with one of the listed tags, it spawns the item's
 * prefab, shows a marker, decrements and saves the count and closes the box. Update also re-reads
 * the three counts from PlayerPrefs every frame, so purchases reach the labels without further
 * calls. Start must run before any handler, because it caches the animators and audio sources that
 * the handlers use.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class ManagerUI4 : MonoBehaviour
{
    public Button Button_Boxclose;
    public Button Button_Boxopen;
    public Button Button_Itemshop;
    /// <summary>
    /// Press counter for the ice bomb button. The first press sets it to 1. The second press
    /// reaches 2 and is reset to 0 at once, so between presses it only rests at 0 or 1.
    /// </summary>
    private int clickIceBoom = 0;
    private int click2 = 0;
    public Image ImageBoxBg;
    public Text Text_Dynamite, Text_IceBoom, Text_Laser;
    /// <summary>
    /// In-memory item counts. CheckNumberItemShop overwrites them from PlayerPrefs each frame when
    /// the key exists, and placing or buying an item changes them and writes them back.
    /// </summary>
    private int numberDynamite, numberIceBoom, numberLaser;
    public Button Button_Dynamite;
    public Button Button_IceBoom;
    /// <summary>
    /// Armed flags that Update polls. Each is raised only by a delayed coroutine and lowered on a
    /// successful placement or on cancel.
    /// </summary>
    private bool isDynamite, isBoomBice;
    
    public GameObject VirtualLand3,VirtualDynamite,Dynamite; 
    public GameObject VirtualLandBoomBice,VirtualBoomBice,BoomBice;
    public GameObject ImageShopParent;

    private Animator anim_dynamite, anim_boombice;

    /// <summary>
    /// Raw click point from the last ice bomb release while armed. The marker goes here, while the
    /// bomb itself spawns at a fixed height.
    /// </summary>
    private Vector2 pos;
    /// <summary>
    /// Press counters for dynamite and laser, following the same 0 to 1 to 2 to 0 pattern as
    /// clickIceBoom.
    /// </summary>
    private int clickDynamite, clickBoomBoice, clickLaser;
    /// <summary>
    /// Filled in Start from this object's AudioSource components. Index 1 plays on a purchase and
    /// index 2 on box and shop buttons, so at least three sources must be attached.
    /// </summary>
    private AudioSource[] _audio;

    /// <summary>
    /// World point of the last laser release while armed, with z forced to 0.
    /// </summary>
    private Vector3 pos_laser;
    public float Speed;
    public bool ismove;

    public GameObject SpaceStrike;
    public GameObject VirtualSpaceStrike;
    public GameObject VirtualLandSpaceStrike, VirtualLandSpaceStrike2;
    private Animator anim_coin_parent;
    private Animator anim_laser;
    public Button Button_Laser;
    private bool isLaser;
    public Text txtLaser;
    public GameObject ImageCointParent;
    public Text txtCoin;
    /// <summary>
    /// Local copy of the PlayerPrefs coin balance, re-read before each purchase.
    /// </summary>
    private int coin;
    public GameObject Image_Dynamite_Anim,Image_IceBoom_Anim,Image_Laser_Anim;
    /// <summary>
    /// Looked up by name in Start rather than assigned in the Inspector.
    /// </summary>
    private GameObject PanelShop;
    void Start () 
	{
	    // GameObject.Find only returns active objects, so the panel must be active in the scene;
	    // it is hidden at once so the shop starts closed.
	    PanelShop = GameObject.Find("PanelShop");
        if (PanelShop != null)
            PanelShop.SetActive(false);

        // The coin label is filled only when a balance has been saved; otherwise it keeps its
        // scene text.
        if (txtCoin != null && PlayerPrefs.HasKey("coin"))
        {
            coin = PlayerPrefs.GetInt("coin");
            txtCoin.text = coin + string.Empty;
        }
            
        // Counts are loaded here once and then refreshed again in every Update.
        CheckNumberItemShop();
        clickIceBoom = 0;
        clickDynamite = clickLaser = 0;
        isDynamite = isLaser =  false;
        // The animators come from the item buttons themselves. The handlers flip paired bool
        // parameters on them: isClick/isNormal for dynamite, isClick/isdle for the ice bomb, and
        // laserclick/lasernormal for the laser.
        anim_dynamite = Button_Dynamite.gameObject.GetComponent<Animator>();
        anim_boombice = Button_IceBoom.gameObject.GetComponent<Animator>();
        anim_laser = Button_Laser.gameObject.GetComponent<Animator>();
        anim_coin_parent = ImageCointParent.GetComponent<Animator>();
        _audio = gameObject.GetComponents<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Counts are re-read before placement, so a purchase made since the last frame is already
        // counted when an item is used.
        CheckNumberItemShop();
        // Arming one item clears the other flags, so normally at most one of these three checks
        // does any work in a frame.
        if (isDynamite)
            PutDynamite();
        if (isBoomBice)
            FireBoomBice();
        if (isLaser)
            FireLaser2();
    }

    /// <summary>
    /// Copies each saved count into its field and label. With no key, the label shows 0 but the
    /// field keeps its previous value. The laser count uses txtLaser, not Text_Laser.
    /// </summary>
    private void CheckNumberItemShop()
    {
        if (PlayerPrefs.HasKey("dynamite"))
        {
            numberDynamite = PlayerPrefs.GetInt("dynamite");
            if (Text_Dynamite != null)
                Text_Dynamite.text = numberDynamite + string.Empty;
            else print("Text Dynamite is null!");
        }
        else Text_Dynamite.text = "0";

        if (PlayerPrefs.HasKey("iceboom"))
        {
            numberIceBoom = PlayerPrefs.GetInt("iceboom");
            if (Text_IceBoom != null)
                Text_IceBoom.text = numberIceBoom + string.Empty;
            else print("Text IceBoom is null!");
        }
        else Text_IceBoom.text = "0";


        if (PlayerPrefs.HasKey("laser"))
        {
            numberLaser = PlayerPrefs.GetInt("laser");
            if (txtLaser != null)
                txtLaser.text = numberLaser + string.Empty;
            else print("Text Laser is null!");
        }
        else txtLaser.text = "0";

    }

    private void PutDynamite()
    {
        // Only a left-button release counts. A release that hits nothing matching leaves the
        // dynamite armed for the next release.
        if (Input.GetMouseButtonUp(0))
        {
            // Assigning to a Vector2 drops the camera-depth z, so the prefab spawned from this
            // point lands on z = 0.
            Vector2 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // A zero direction turns this into a point test: it reports the collider lying under
            // the click point, if any.
            RaycastHit2D hit2D = Physics2D.Raycast(worldPos, Vector2.zero);
            // Placement is allowed only over the VirtualLand3-tagged area or one of the tagged
            // units below. Any other collider, or none, is ignored.
            if (hit2D.collider!=null && hit2D.transform.tag == "VirtualLand3" ||
                (hit2D.collider != null && hit2D.transform.tag == "soldiermap2") ||
                (hit2D.collider != null && hit2D.transform.tag == "moto") ||
                (hit2D.collider != null && hit2D.transform.tag == "EnemyJeep") ||
                (hit2D.collider != null && hit2D.transform.tag == "tankm") ||
                (hit2D.collider != null && hit2D.transform.tag == "ship") ||
                (hit2D.collider != null && hit2D.transform.tag == "cyberman") ||
                (hit2D.collider != null && hit2D.transform.tag == "airship") ||
                (hit2D.collider != null && hit2D.transform.tag == "dron") ||
                (hit2D.collider != null && hit2D.transform.tag == "soldier") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce1") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce2") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce3") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce4") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce5") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce6") ||
                (hit2D.collider != null && hit2D.transform.tag == "shootice7") ||
                (hit2D.collider != null && hit2D.transform.tag == "shootice8") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce9") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce10") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "Desant") ||
                (hit2D.collider != null && hit2D.transform.tag == "soldier2") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "doctor") ||
                (hit2D.collider != null && hit2D.transform.tag == "tank") ||
                (hit2D.collider != null && hit2D.transform.tag == "Desant") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "helicopter") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "dynamite2")          
                )
            {
                // The spawned dynamite takes the rotation of the object that was clicked, not the
                // prefab's own rotation.
                Instantiate(Dynamite, worldPos, hit2D.transform.rotation);
                // The marker moves to the click point while the selectable area is hidden, so the
                // area is no longer shown after placement.
                VirtualDynamite.SetActive(true);
                VirtualDynamite.transform.position = worldPos;
                VirtualLand3.SetActive(false);
                HideItemBox();
                // The counter and the flag are both cleared, so the next dynamite press starts a
                // fresh selection at 1.
                clickDynamite = 0;
                isDynamite = false;
                // The count is lowered and saved at once, so the next CheckNumberItemShop reads
                // the new value; for example, 3 owned becomes 2.
                numberDynamite--;
                   Text_Dynamite.text = numberDynamite + string.Empty;
                   PlayerPrefs.SetInt("dynamite", numberDynamite);
            }
        }
    }

    private void FireBoomBice()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Same release check and point conversion as for dynamite, but the point is also
            // recorded before the hit test.
            Vector2 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            //Ghi vi tri
            PlayerPrefs.SetFloat("xx", worldPos.x);
            PlayerPrefs.SetFloat("yy", worldPos.y);

            // pos keeps the raw click point. The coordinates were already saved under xx and yy
            // above, before the hit test, so a missed click overwrites them too.
            pos = worldPos;

            // The hit test must use the real click point, so it has to run before y is replaced on
            // the next line.
            RaycastHit2D hit2D = Physics2D.Raycast(worldPos, Vector2.zero);
            // The bomb spawns at the click's x but at a fixed height. A click at (3.2, -1.5)
            // spawns it at (3.2, 6), while the marker goes to (3.2, -1.5).
            worldPos.y = 6;
            // Same rule as for dynamite, except that the Virtual tag serves as the ground and
            // herodesant is accepted as a unit.
            if (hit2D.collider != null && hit2D.transform.tag == "Virtual" ||
                (hit2D.collider != null && hit2D.transform.tag == "soldiermap2") ||
                (hit2D.collider != null && hit2D.transform.tag == "soldier2") ||
                (hit2D.collider != null && hit2D.transform.tag == "tankm") ||
                (hit2D.collider != null && hit2D.transform.tag == "ship") ||
                (hit2D.collider != null && hit2D.transform.tag == "cyberman") ||
                (hit2D.collider != null && hit2D.transform.tag == "airship") ||
                (hit2D.collider != null && hit2D.transform.tag == "dron") ||
                (hit2D.collider != null && hit2D.transform.tag == "soldier") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce1") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce2") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce3") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce4") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce5") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce6") ||
                (hit2D.collider != null && hit2D.transform.tag == "shootice7") ||
                (hit2D.collider != null && hit2D.transform.tag == "shootice8") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce9") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce10") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "soldier2") ||
                (hit2D.collider != null && hit2D.transform.tag == "moto") ||
                (hit2D.collider != null && hit2D.transform.tag == "tank") ||
                (hit2D.collider != null && hit2D.transform.tag == "doctor") ||
                (hit2D.collider != null && hit2D.transform.tag == "Desant") ||
                (hit2D.collider != null && hit2D.transform.tag == "herodesant") ||
                (hit2D.collider != null && hit2D.transform.tag == "EnemyJeep") ||
                (hit2D.collider != null && hit2D.transform.tag == "helicopter") ||
                  (hit2D.collider != null && hit2D.transform.tag == "lasergun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "dynamite2")
                )
            {
                // Plays the AudioSource that GetComponent returns on this object, rather than
                // picking one from _audio by index.
                GetComponent<AudioSource>().Play();
                Instantiate(BoomBice, worldPos, hit2D.transform.rotation);
                VirtualBoomBice.SetActive(true);
                VirtualBoomBice.transform.position = pos;
                ImageBoxBg.gameObject.SetActive(false);
                Button_Boxopen.gameObject.SetActive(false);
                // The ice bomb target area stays visible for one more second after the throw, then
                // DisiableVirtualLand hides it.
                StartCoroutine(DisiableVirtualLand());
                HideItemBox();
                // Clearing both the counter and the flag ends the selection, so the next ice bomb
                // press arms again from 1.
                clickIceBoom = 0;
                isBoomBice = false;

                // The count is decremented, shown and saved together, so the label, the field and
                // PlayerPrefs agree until the next purchase.
                numberIceBoom--;
                Text_IceBoom.text = numberIceBoom + string.Empty;
                PlayerPrefs.SetInt("iceboom", numberIceBoom);
            }
        }
    }

    private void FireLaser2()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // ScreenToWorldPoint keeps the camera's depth in z. Zeroing it puts the marker and the
            // strike on the 2D plane.
            pos_laser = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos_laser.z = 0;

            //Ghi vi tri
            PlayerPrefs.SetFloat("xxx", pos_laser.x);
            // The coordinates are saved under xxx and yyy before the hit test, so a missed click
            // overwrites them as well.
            PlayerPrefs.SetFloat("yyy", pos_laser.y);

            // A point test at the click. The Vector3 point and direction are narrowed to Vector2
            // for the 2D raycast.
            RaycastHit2D hit2D = Physics2D.Raycast(pos_laser, Vector3.zero);
            // The ground tag here is VirtualLandSpaceStrike, and herodesant is again accepted
            // alongside the other tagged units.
            if (hit2D.collider != null && hit2D.transform.tag == "VirtualLandSpaceStrike"||
                (hit2D.collider != null && hit2D.transform.tag == "soldier") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce1") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce2") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce3") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce4") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce5") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce6") ||
                (hit2D.collider != null && hit2D.transform.tag == "shootice7") ||
                (hit2D.collider != null && hit2D.transform.tag == "shootice8") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce9") ||
                (hit2D.collider != null && hit2D.transform.tag == "ShotIce10") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "minigun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun8") ||
                    (hit2D.collider != null && hit2D.transform.tag == "firegun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "firegun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "EnemyJeep") ||
                (hit2D.collider != null && hit2D.transform.tag == "soldier2") ||
                (hit2D.collider != null && hit2D.transform.tag == "moto") ||
                (hit2D.collider != null && hit2D.transform.tag == "doctor") ||
                (hit2D.collider != null && hit2D.transform.tag == "tank") ||
                (hit2D.collider != null && hit2D.transform.tag == "tankm") ||
                (hit2D.collider != null && hit2D.transform.tag == "ship") ||
                (hit2D.collider != null && hit2D.transform.tag == "cyberman") ||
                (hit2D.collider != null && hit2D.transform.tag == "airship") ||
                (hit2D.collider != null && hit2D.transform.tag == "dron") ||
                (hit2D.collider != null && hit2D.transform.tag == "helicopter") ||
                (hit2D.collider != null && hit2D.transform.tag == "herodesant") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "rocketgun10") ||
                  (hit2D.collider != null && hit2D.transform.tag == "lasergun1") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun2") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun3") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun4") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun5") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun6") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun7") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun8") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun9") ||
                (hit2D.collider != null && hit2D.transform.tag == "lasergun10") ||
                (hit2D.collider != null && hit2D.transform.tag == "dynamite2")
                )
            {
                // The marker is placed at the click point before y is changed below, so it sits
                // where the player clicked and not where the strike spawns.
                VirtualSpaceStrike.transform.position = pos_laser;
                VirtualSpaceStrike.SetActive(true);
                // The strike spawns 11 units above the click: a click at y = -2 spawns it at y =
                // 9.
                pos_laser.y = pos_laser.y+11;
                Instantiate(SpaceStrike, pos_laser, hit2D.transform.rotation);
                // The two cleanups run on separate timers: the target area hides after 1.2 s and
                // the marker after 1.8 s.
                StartCoroutine(DisiableVirtualSpaceStrike());
                StartCoroutine(DisiableVirtualLandSpaceStrike());
                isLaser = false;

                numberLaser--;
                PlayerPrefs.SetInt("laser", numberLaser);
                txtLaser.text = numberLaser + string.Empty;
                // click2 is cleared two seconds later, while clickLaser is cleared at once on the
                // next line.
                StartCoroutine(SetClickLaser());
                clickLaser = 0;
                HideItemBox();
            }
        }
    }

    /// <summary>
    /// Waits two seconds, then sets click2 back to 0.
    /// </summary>
    private IEnumerator SetClickLaser()
    {
        yield return new WaitForSeconds(2);
        click2 = 0;
    }

    /// <summary>
    /// Hides the laser target area 1.2 s after a strike, leaving it visible while the strike
    /// begins.
    /// </summary>
    private IEnumerator DisiableVirtualLandSpaceStrike()
    {
        yield return new WaitForSeconds(1.2f);
        VirtualLandSpaceStrike.SetActive(false);
    }

    /// <summary>
    /// Shows the laser target area and arms the laser 0.08 s after the button press. The delay
    /// keeps the flag down through the frame of the button's own mouse release, so that release is
    /// not also read as a placement click by Update.
    /// </summary>
    private IEnumerator VisiableVirtualLandSpaceStrike()
    {
        yield return new WaitForSeconds(0.08f);
        VirtualLandSpaceStrike.SetActive(true);
        isLaser = true;
    }

    /// <summary>
    /// Hides the laser marker 1.8 s after a strike, after the target area has already gone.
    /// </summary>
    private IEnumerator DisiableVirtualSpaceStrike()
    {
        yield return new WaitForSeconds(1.8f);
        VirtualSpaceStrike.SetActive(false);
    }
    /// <summary>
    /// Hides the ice bomb target area one second after a throw.
    /// </summary>
    private IEnumerator DisiableVirtualLand()
    {
        yield return new WaitForSeconds(1f);
        VirtualLandBoomBice.SetActive(false);
    }

    /// <summary>
    /// Shows the open button, the shop button and the box background, and plays sound 2.
    /// </summary>
    public void ClickButtonBoxClose()
    {      
        _audio[2].Play();
        Button_Boxopen.gameObject.SetActive(true);
        Button_Itemshop.gameObject.SetActive(true);
        ImageBoxBg.gameObject.SetActive(true);
        
    }

    /// <summary>
    /// Hides those same three objects and plays the same sound, undoing ClickButtonBoxClose.
    /// </summary>
    public void ClickButtonBoxOpen()
    {
        _audio[2].Play();
        Button_Boxopen.gameObject.SetActive(false);
        Button_Itemshop.gameObject.SetActive(false);
        ImageBoxBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Toggles dynamite through clickDynamite. Every press first cancels the ice bomb and laser
    /// selections. The first press then arms dynamite if any is owned, and the second press closes
    /// the box and disarms.
    /// </summary>
    public void CliclButtonDynamite()
    {
        clickDynamite++;
        VirtualLandBoomBice.SetActive(false);
        anim_boombice.SetBool("isClick", false);
        anim_boombice.SetBool("isdle", true);
        isBoomBice = false;
        VirtualLandSpaceStrike.SetActive(false);
        anim_laser.SetBool("lasernormal", true);
        anim_laser.SetBool("laserclick", false);
        isLaser = false;
        // The other two counters are cleared only on this first press, so their next press starts
        // again from 1.
        if (clickDynamite == 1)
        {           
            clickIceBoom = 0;
            clickLaser = 0;
            // With none owned, the box just closes. clickDynamite stays at 1, so the next press
            // takes the branch below and resets it to 0.
            if (numberDynamite == 0)
                HideItemBox();
            else
            {
                anim_dynamite.SetBool("isClick",true);
                anim_dynamite.SetBool("isNormal", false);
                // Arming is deferred through ActiveVirtualLand, for the same reason as the laser's
                // 0.08 s delay.
                StartCoroutine(ActiveVirtualLand());
            }          
        }
        // Reached on the press after a first press, whether or not dynamite was owned. Resetting
        // the counter here keeps it at 0 or 1 between presses.
        if(clickDynamite == 2)
        {
            HideItemBox();
            clickDynamite = 0;
            VirtualLand3.SetActive(false);
            isDynamite = false;
        }
    }

    /// <summary>
    /// Shows the dynamite target area and raises isDynamite 0.08 s after the press, so the mouse
    /// release that pressed the button is not also taken as the placement click.
    /// </summary>
    private IEnumerator ActiveVirtualLand()
    {
        yield return new WaitForSeconds(0.08f);
        VirtualLand3.SetActive(true);
        isDynamite = true;
    }

    /// <summary>
    /// Shows the ice bomb target area and raises isBoomBice after the same 0.08 s delay used for
    /// the other two items.
    /// </summary>
    private IEnumerator ActiveVirtualBoomBice()
    {
        yield return new WaitForSeconds(0.08f);
        VirtualLandBoomBice.SetActive(true);
        isBoomBice = true;
    }

    /// <summary>
    /// Toggle for the ice bomb, driven by clickIceBoom. First press cancels dynamite and laser and
    /// arms the bomb if any are owned; second press closes the box and disarms it.
    /// </summary>
    public void ClickButtonIceBoom()
    {
        clickIceBoom++;
        if (clickIceBoom == 1)
        {
           
            // Unlike the dynamite handler, this handler cancels the other items only on the first
            // press, not on every press.
            clickDynamite = 0;
            VirtualDynamite.SetActive(false);
            anim_dynamite.SetBool("isClick", false);
            anim_dynamite.SetBool("isNormal", true);
            isDynamite = false;
            clickLaser = 0;
            VirtualLandSpaceStrike.SetActive(false);
            anim_laser.SetBool("laserclick", false);
            anim_laser.SetBool("lasernormal", true);
            isLaser = false;
            // With none owned, the box closes and clickIceBoom stays at 1, so the next press takes
            // the closing branch below.
            if (numberIceBoom == 0)
                HideItemBox();
            else
            {
                anim_boombice.SetBool("isClick", true);
                anim_boombice.SetBool("isdle",false);
                StartCoroutine(ActiveVirtualBoomBice());
                // The dynamite target area is hidden only on this armed path.
                VirtualLand3.SetActive(false);
                anim_dynamite.SetBool("isClick",false);
                anim_dynamite.SetBool("isNormal",true);
            }
               
        }
        if (clickIceBoom == 2)
        {
            // Hides the same three objects as HideItemBox, then hides the target area and disarms.
            ImageBoxBg.gameObject.SetActive(false);
            Button_Boxopen.gameObject.SetActive(false);
            Button_Itemshop.gameObject.SetActive(false);
            VirtualLandBoomBice.SetActive(false);
            clickIceBoom = 0;
            isBoomBice = false;
        }
            
    }

    /// <summary>
    /// Toggles the laser through clickLaser. Unlike the other two handlers, it cancels the dynamite
    /// and ice bomb selections only when a laser is owned. With none owned, the first press just
    /// closes the box and leaves their state as it was.
    /// </summary>
    public void ClickButtonLaser()
    {
        clickLaser++;
        if (clickLaser == 1)
        {           
            if (numberLaser == 0)
                HideItemBox();
            else
            {
                clickDynamite = 0;
                VirtualDynamite.SetActive(false);
                VirtualLand3.SetActive(false);
                anim_dynamite.SetBool("isClick", false);
                anim_dynamite.SetBool("isNormal", true);
                isDynamite = false;
                VirtualLandBoomBice.SetActive(false);
                anim_boombice.SetBool("isClick", false);
                anim_boombice.SetBool("isdle", true);
                isBoomBice = false;
                clickIceBoom = 0;
                anim_laser.SetBool("laserclick", true);
                anim_laser.SetBool("lasernormal", false);
                // Arming is deferred 0.08 s through VisiableVirtualLandSpaceStrike, which also
                // shows the target area.
                StartCoroutine(VisiableVirtualLandSpaceStrike());
            }
        }
        // The second press closes the box, hides the target area, resets the animator and disarms.
        // Like the first branch's zero case, this path resets the counter to 0.
        if (clickLaser == 2)
        {
            ImageBoxBg.gameObject.SetActive(false);
            Button_Boxopen.gameObject.SetActive(false);
            Button_Itemshop.gameObject.SetActive(false);
            VirtualLandSpaceStrike.SetActive(false);
            clickLaser = 0;
            anim_laser.SetBool("laserclick", false);
            anim_laser.SetBool("lasernormal", true);
            isLaser = false;
        }
    }

    /// <summary>
    /// Closes the item box by hiding the open button, the shop button and the background. Counters,
    /// armed flags and target areas are left to the callers.
    /// </summary>
    private void HideItemBox()
    {
        Button_Boxopen.gameObject.SetActive(false);
        Button_Itemshop.gameObject.SetActive(false);
        ImageBoxBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the shop panel with its coin display and refreshes the balance from PlayerPrefs. The
    /// label is kept when no balance is saved.
    /// </summary>
    public void ClickButtonItemShop()
    {
        _audio[2].Play();
        ImageShopParent.SetActive(true);
        ImageCointParent.SetActive(true);
        PanelShop.SetActive(true);
        if (PlayerPrefs.HasKey("coin"))
        {
            coin = PlayerPrefs.GetInt("coin");
            txtCoin.text = coin + string.Empty;
        }
    }

    /// <summary>
    /// Closes the shop and sets the coin animator back from hettien to normal, undoing the state a
    /// failed purchase set.
    /// </summary>
    public void ClickButton_X()
    {
        _audio[2].Play();
        ImageCointParent.SetActive(false);
        ImageShopParent.SetActive(false);
        PanelShop.SetActive(false);
        anim_coin_parent.SetBool("hettien", false);
        anim_coin_parent.SetBool("normal", true);
    }

    /// <summary>
    /// Buys one dynamite for 100 coins. The balance is re-read from PlayerPrefs, which gives 0 when
    /// nothing is saved. For example, 250 coins leave 150, while 99 fail.
    /// </summary>
    public void ClickButtonBuyDynamite()
    {
        coin = PlayerPrefs.GetInt("coin");
        if (coin >= 100)
        {
            _audio[1].Play();
            coin = coin - 100;
            txtCoin.text = coin + string.Empty;
            print("buy success!");

            PlayerPrefs.SetInt("coin",coin);
            // Only the field and PlayerPrefs change here. The item label catches up on the next
            // Update through CheckNumberItemShop.
            numberDynamite++;
           PlayerPrefs.SetInt("dynamite",numberDynamite);
            // A purchase image flashes and is hidden after 0.65 s by DisiableImageDynamiteAnim.
            Image_Dynamite_Anim.SetActive(true);
            StartCoroutine(DisiableImageDynamiteAnim());
        }
        else
        {
            // Too few coins: nothing is spent, and the coin display's animator stays switched
            // until ClickButton_X resets it.
            print("het tien");
            anim_coin_parent.SetBool("hettien", true);
            anim_coin_parent.SetBool("normal", false);
        }
            
    }

    /// <summary>
    /// Same flow at 200 coins. For example, 250 coins leave 50, while 199 fail; the label again
    /// updates through Update.
    /// </summary>
    public void ClickButtonBuyIceBoom()
    {
        coin = PlayerPrefs.GetInt("coin");
        if (coin >= 200)
        {
            _audio[1].Play();
            coin = coin - 200;
            txtCoin.text = coin + string.Empty;
            print("buy success!");

            PlayerPrefs.SetInt("coin", coin);
            numberIceBoom++;
            PlayerPrefs.SetInt("iceboom", numberIceBoom);
            // The ice bomb purchase image is hidden after 0.5 s.
            Image_IceBoom_Anim.SetActive(true);
            StartCoroutine(DisiableImageIceBoomAnim());
        }
        else
        {
            print("het tien");
            anim_coin_parent.SetBool("hettien", true);
            anim_coin_parent.SetBool("normal", false);
        }
    }

    /// <summary>
    /// Same flow at 400 coins. A balance of exactly 400 succeeds and leaves 0.
    /// </summary>
    public void ClickButtonBuyLaser()
    {
        coin = PlayerPrefs.GetInt("coin");
        if (coin >= 400)
        {
            _audio[1].Play();
            coin = coin - 400;
            txtCoin.text = coin + string.Empty;
            print("buy success!");

            PlayerPrefs.SetInt("coin", coin);
            numberLaser++;
            PlayerPrefs.SetInt("laser", numberLaser);
            // The laser purchase image is hidden after 0.65 s.
            Image_Laser_Anim.SetActive(true);
            StartCoroutine(DisiableImageLaserAnim());
        }
        else
        {
            print("het tien");
            anim_coin_parent.SetBool("hettien", true);
            anim_coin_parent.SetBool("normal", false);
        }
    }


    /// <summary>
    /// Hides the dynamite purchase image 0.65 s after it was shown.
    /// </summary>
    private IEnumerator DisiableImageDynamiteAnim()
    {
        yield return new WaitForSeconds(0.65f);
        Image_Dynamite_Anim.SetActive(false);
    }

    /// <summary>
    /// Hides the ice bomb purchase image after 0.5 s, a shorter time than the other two.
    /// </summary>
    private IEnumerator DisiableImageIceBoomAnim()
    {
        yield return new WaitForSeconds(0.5f);
        Image_IceBoom_Anim.SetActive(false);
    }

    /// <summary>
    /// Hides the laser purchase image 0.65 s after it was shown.
    /// </summary>
    private IEnumerator DisiableImageLaserAnim()
    {
        yield return new WaitForSeconds(0.65f);
        Image_Laser_Anim.SetActive(false);
    }
}
