/*
 * Runs a stage-selection map scene. On Start it loads or seeds the coin balance and item counts in
 * PlayerPrefs. For each completed stage key "map1" to "map7" it reveals that stage's path point,
 * opens the next stage and credits the saved reward once. Every frame Update drags the camera
 * sideways within ±3.6, opens a stage's level image when its tagged collider is tapped, and hides
 * all level images when an "enemy" collider is tapped. Public Click methods load stage scenes,
 * open and close the shop and scroll view, and buy items from the stored balance. The AudioSource
 * array is read at indexes 0 to 3, so the GameObject needs at least four AudioSource components.
 */
using System.Collections;
using DG;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MapCamera : MonoBehaviour
{
    /// <summary>
    /// Counts consecutive frames with the primary button held and resets on release. Dragging only
    /// moves the camera once it exceeds 3, so a short tap does not scroll.
    /// </summary>
    private int heldFrames;
    /// <summary>
    /// World-space pointer positions on the last two held frames. The sign and size of their x
    /// difference decide whether and which way the camera moves.
    /// </summary>
    private Vector2 previousPos, currentPos;
    /// <summary>
    /// Camera drag speed in world units per second. Start sets it to 20, and opening any stage
    /// image in ChooseFlat sets it to 0, which stops dragging until the scene is loaded again.
    /// </summary>
    private float Speed;
    private GameObject panel;
    /// <summary>
    /// Index 0 and index 2 start in SetAudio, index 1 plays on button clicks and taps, and index 3
    /// plays after the image for stages 2 to 7 opens.
    /// </summary>
    private AudioSource[] _audio;
    public GameObject flat7, flat6, flat5, flat4, flat3, flat2, flat1;
    /// <summary>
    /// Result markers per stage. The _3_ variant is shown for a saved reward of 150, _2_ for 100
    /// and _1_ for 50; names without a map suffix belong to stage 1.
    /// </summary>
    public GameObject flat_1_win, flat_2_win, flat_3_win, flat_1_win_map2, flat_2_win_map2, flat_3_win_map2, flat_1_win_map3, flat_2_win_map3, flat_3_win_map3, flat_1_win_map4, flat_2_win_map4, flat_3_win_map4;
    public GameObject flat_1_win_map5, flat_2_win_map5, flat_3_win_map5, flat_1_win_map6, flat_2_win_map6, flat_3_win_map6, flat_1_win_map7, flat_2_win_map7, flat_3_win_map7;
    private Animator anim_flat2, anim_flat3, anim_flat4, anim_flat5, anim_flat6, anim_flat7, anim_ballrel_map1, anim_ballrel_map2, anim_coin_parent;
    public Text txt_Coint;
    /// <summary>
    /// Scratch value holding the reward read for the stage currently being processed in Start; each
    /// stage block overwrites it.
    /// </summary>
    private int coint;
    /// <summary>
    /// In-memory balance. The purchase methods re-read it from PlayerPrefs before checking a price,
    /// so the stored "coin" value is the one that counts.
    /// </summary>
    private int coin;
    public Image ImageParentLevel7, ImageParentLevel6, ImageParentLevel5, ImageParentLevel4, ImageParentLevel3, ImageParentLevel2, ImageParentLevel1, ImageShopParent;
    public GameObject UIScrollView;
    private Animator anim_shop;
    public GameObject PointPath1, PointPath2, PointPath3, PointPath4, PointPath5, PointPath6, PointPath7;
    /// <summary>
    /// Item counts loaded in SetValuesItemShop and incremented and saved on each purchase.
    /// </summary>
    private int numberDynamite, numberIceBoom, numberLaser;
    /// <summary>
    /// vtflat2 to vtflat7 are activated in Start when the stage before them is complete; vtflat1 is
    /// not toggled in this class.
    /// </summary>
    public GameObject vtflat1, vtflat2, vtflat3, vtflat4, vtflat5, vtflat6, vtflat7;
    public GameObject TapHereImage;
    public GameObject CoimgSoon;
    public GameObject Image_Dynamite_Anim, Image_IceBoom_Anim, Image_Laser_Anim;
    public GameObject Image_Coin_Parent;
    void Start()
    {
        // Time.timeScale carries over between scene loads. Every delay here uses WaitForSeconds,
        // which runs on scaled time and would never finish at 0, so it is reset to 1.
        Time.timeScale = 1f;
        Speed = 20f;
        // These setup calls must come before the stage blocks below, which use the cached flat
        // animators, and before any tap or click uses panel or _audio.
        SetPanel();
        SetAudio();
        GetAllAnimator();
        SetValuesItemShop();
        AudioListener.volume = 1;

        //LoadSaveValueUserAccessGame
        if (PlayerPrefs.HasKey("coin"))
        {
            coin = PlayerPrefs.GetInt("coin");
            print("coin");
            txt_Coint.text = "" + coin;
        }
        else
        {
            print("null");
            coin = 1000;
            txt_Coint.text = "" + coin;
            PlayerPrefs.SetInt("coin", coin);
        }

        //UIImageTapHereScreen
        TapHereImage.gameObject.SetActive(true);

        // A "mapN" key marks stage N as complete. Its path point is shown, its own marker is
        // hidden, the next stage's tap target is activated and that stage's animator switches from
        // "normal" to "tonho". The seven blocks are independent, so a "map3" key is processed even
        // if "map2" is absent.
        if (PlayerPrefs.HasKey("map1"))
        {
            TapHereImage.gameObject.SetActive(false);
            PointPath1.SetActive(true);
            flat1.SetActive(false);
            // Only stage 2 gets this extra delayed animator change, 0.4 s after Start.
            StartCoroutine(SetAnimFlat2());
            vtflat2.SetActive(true);
            anim_flat2.SetBool("tonho", true);
            anim_flat2.SetBool("normal", false);

            // The first Start after a win (WallTest clears "paid1") adds the saved stage reward to
            // the balance, writes the sum back to "coin" and marks it paid under "paid1", so later
            // loads only show the stars. Example: a balance of 1000 with coint1 = 150 becomes 1150
            // once, and the three-star marker is placed on flat1.
            if (PlayerPrefs.HasKey("coint1"))
            {
                coint = PlayerPrefs.GetInt("coint1");
                // Only the presence of "paid1" is tested. The reward value stored under it is
                // never read back, and rewriting it on every load has no effect on the balance.
                coin = PlayerPrefs.HasKey("paid1") ? coin : coint + coin;
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("paid1", coint);
                txt_Coint.text = "" + coin;
                // At most one marker is shown, for a reward of exactly 150, 100 or 50. Any other
                // saved value is still added to the balance but shows no marker.
                if (coint == 150)
                {
                    flat_3_win.SetActive(true);
                    // The marker takes the stage's x and y, with z forced to 0 whatever depth the
                    // stage object has.
                    flat_3_win.transform.position = new Vector3(flat1.transform.position.x, flat1.transform.position.y, 0);
                }
                if (coint == 100)
                {
                    flat_2_win.SetActive(true);
                    flat_2_win.transform.position = new Vector3(flat1.transform.position.x, flat1.transform.position.y, 0);
                }
                if (coint == 50)
                {
                    flat_1_win.SetActive(true);
                    flat_1_win.transform.position = new Vector3(flat1.transform.position.x, flat1.transform.position.y, 0);
                }
            }
        }
        // Same pattern as stage 1, without the tap-here prompt or the delayed animation, and with
        // markers placed on flat2.
        if (PlayerPrefs.HasKey("map2"))
        {
            PointPath2.SetActive(true);
            flat2.SetActive(false);
            vtflat3.SetActive(true);
            anim_flat3.SetBool("tonho", true);
            anim_flat3.SetBool("normal", false);

            // Reward is credited once per stage using "coint2" and "paid2", exactly as for stage
            // 1.
            if (PlayerPrefs.HasKey("coint2"))
            {
                coint = PlayerPrefs.GetInt("coint2");
                coin = PlayerPrefs.HasKey("paid2") ? coin : coint + coin;
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("paid2", coint);
                txt_Coint.text = "" + coin;
                if (coint == 150)
                {
                    flat_3_win_map2.SetActive(true);
                    flat_3_win_map2.transform.position = new Vector3(flat2.transform.position.x, flat2.transform.position.y, 0);
                }
                if (coint == 100)
                {
                    flat_2_win_map2.SetActive(true);
                    flat_2_win_map2.transform.position = new Vector3(flat2.transform.position.x, flat2.transform.position.y, 0);
                }
                if (coint == 50)
                {
                    flat_1_win_map2.SetActive(true);
                    flat_1_win_map2.transform.position = new Vector3(flat2.transform.position.x, flat2.transform.position.y, 0);
                }
            }
        }
        if (PlayerPrefs.HasKey("map3"))
        {
            PointPath3.SetActive(true);
            flat3.SetActive(false);
            vtflat4.SetActive(true);
            anim_flat4.SetBool("tonho", true);
            anim_flat4.SetBool("normal", false);
            if (PlayerPrefs.HasKey("coint3"))
            {
                coint = PlayerPrefs.GetInt("coint3");
                coin = PlayerPrefs.HasKey("paid3") ? coin : coint + coin;
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("paid3", coint);
                txt_Coint.text = "" + coin;
                if (coint == 150)
                {
                    flat_3_win_map3.SetActive(true);
                    flat_3_win_map3.transform.position = new Vector3(flat3.transform.position.x, flat3.transform.position.y, 0);
                }
                if (coint == 100)
                {
                    flat_2_win_map3.SetActive(true);
                    flat_2_win_map3.transform.position = new Vector3(flat3.transform.position.x, flat3.transform.position.y, 0);
                }
                if (coint == 50)
                {
                    flat_1_win_map3.SetActive(true);
                    flat_1_win_map3.transform.position = new Vector3(flat3.transform.position.x, flat3.transform.position.y, 0);
                }
            }
        }
        if (PlayerPrefs.HasKey("map4"))
        {
            PointPath4.SetActive(true);
            flat4.SetActive(false);
            vtflat5.SetActive(true);
            anim_flat5.SetBool("tonho", true);
            anim_flat5.SetBool("normal", false);
            if (PlayerPrefs.HasKey("coint4"))
            {
                coint = PlayerPrefs.GetInt("coint4");
                coin = PlayerPrefs.HasKey("paid4") ? coin : coint + coin;
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("paid4", coint);
                txt_Coint.text = "" + coin;
                if (coint == 150)
                {
                    flat_3_win_map4.SetActive(true);
                    flat_3_win_map4.transform.position = new Vector3(flat4.transform.position.x, flat4.transform.position.y, 0);
                }
                if (coint == 100)
                {
                    flat_2_win_map4.SetActive(true);
                    flat_2_win_map4.transform.position = new Vector3(flat4.transform.position.x, flat4.transform.position.y, 0);
                }
                if (coint == 50)
                {
                    flat_1_win_map4.SetActive(true);
                    flat_1_win_map4.transform.position = new Vector3(flat4.transform.position.x, flat4.transform.position.y, 0);
                }
            }
        }
        if (PlayerPrefs.HasKey("map5"))
        {
            PointPath5.SetActive(true);
            flat5.SetActive(false);
            vtflat6.SetActive(true);
            anim_flat6.SetBool("tonho", true);
            anim_flat6.SetBool("normal", false);
            if (PlayerPrefs.HasKey("coint5"))
            {
                coint = PlayerPrefs.GetInt("coint5");
                coin = PlayerPrefs.HasKey("paid5") ? coin : coint + coin;
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("paid5", coint);
                txt_Coint.text = "" + coin;
                if (coint == 150)
                {
                    flat_3_win_map5.SetActive(true);
                    flat_3_win_map5.transform.position = new Vector3(flat5.transform.position.x, flat5.transform.position.y, 0);
                }
                if (coint == 100)
                {
                    flat_2_win_map5.SetActive(true);
                    flat_2_win_map5.transform.position = new Vector3(flat5.transform.position.x, flat5.transform.position.y, 0);
                }
                if (coint == 50)
                {
                    flat_1_win_map5.SetActive(true);
                    flat_1_win_map5.transform.position = new Vector3(flat5.transform.position.x, flat5.transform.position.y, 0);
                }
            }
        }
        if (PlayerPrefs.HasKey("map6"))
        {
            PointPath6.SetActive(true);
            flat6.SetActive(false);
            vtflat7.SetActive(true);
            anim_flat7.SetBool("tonho", true);
            anim_flat7.SetBool("normal", false);
            if (PlayerPrefs.HasKey("coint6"))
            {
                coint = PlayerPrefs.GetInt("coint6");
                coin = PlayerPrefs.HasKey("paid6") ? coin : coint + coin;
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("paid6", coint);
                txt_Coint.text = "" + coin;
                if (coint == 150)
                {
                    flat_3_win_map6.SetActive(true);
                    flat_3_win_map6.transform.position = new Vector3(flat6.transform.position.x, flat6.transform.position.y, 0);
                }
                if (coint == 100)
                {
                    flat_2_win_map6.SetActive(true);
                    flat_2_win_map6.transform.position = new Vector3(flat6.transform.position.x, flat6.transform.position.y, 0);
                }
                if (coint == 50)
                {
                    flat_1_win_map6.SetActive(true);
                    flat_1_win_map6.transform.position = new Vector3(flat6.transform.position.x, flat6.transform.position.y, 0);
                }
            }
        }
        // Stage 7 is the last: finishing it unlocks no stage, only its path point and reward.
        if (PlayerPrefs.HasKey("map7"))
        {
            PointPath7.SetActive(true);
            flat7.SetActive(false);
            if (PlayerPrefs.HasKey("coint7"))
            {
                coint = PlayerPrefs.GetInt("coint7");
                coin = PlayerPrefs.HasKey("paid7") ? coin : coint + coin;
                PlayerPrefs.SetInt("coin", coin);
                PlayerPrefs.SetInt("paid7", coint);
                txt_Coint.text = "" + coin;
                if (coint == 150)
                {
                    flat_3_win_map7.SetActive(true);
                    flat_3_win_map7.transform.position = new Vector3(flat7.transform.position.x, flat7.transform.position.y, 0);
                }
                if (coint == 100)
                {
                    flat_2_win_map7.SetActive(true);
                    flat_2_win_map7.transform.position = new Vector3(flat7.transform.position.x, flat7.transform.position.y, 0);
                }
                if (coint == 50)
                {
                    flat_1_win_map7.SetActive(true);
                    flat_1_win_map7.transform.position = new Vector3(flat7.transform.position.x, flat7.transform.position.y, 0);
                }
            }
        }

    }

    /// <summary>
    /// Loads the three item counts. A missing key is seeded with 2 and saved, so the purchase
    /// methods always increment from a stored count.
    /// </summary>
    private void SetValuesItemShop()
    {
        if (PlayerPrefs.HasKey("dynamite"))
        {
            numberDynamite = PlayerPrefs.GetInt("dynamite");
        }
        else
        {
            numberDynamite = 2;
            PlayerPrefs.SetInt("dynamite", numberDynamite);
        }
        if (PlayerPrefs.HasKey("iceboom"))
        {
            numberIceBoom = PlayerPrefs.GetInt("iceboom");
        }
        else
        {
            numberIceBoom = 2;
            PlayerPrefs.SetInt("iceboom", numberIceBoom);
        }
        if (PlayerPrefs.HasKey("laser"))
        {
            numberLaser = PlayerPrefs.GetInt("laser");
        }
        else
        {
            numberLaser = 2;
            PlayerPrefs.SetInt("laser", numberLaser);
        }
    }
    /// <summary>
    /// flat1 gets no animator because stage 1's marker is only hidden, never animated. The
    /// ImageParentLevel2 animator is the one driven for stages 2 through 7. An object without an
    /// Animator leaves its field null, and the later SetBool call on it fails.
    /// </summary>
    private void GetAllAnimator()
    {
        anim_flat7 = flat7.GetComponent<Animator>();
        anim_flat6 = flat6.GetComponent<Animator>();
        anim_flat5 = flat5.GetComponent<Animator>();
        anim_flat4 = flat4.GetComponent<Animator>();
        anim_flat3 = flat3.GetComponent<Animator>();
        anim_flat2 = flat2.GetComponent<Animator>();
        anim_ballrel_map1 = ImageParentLevel1.GetComponent<Animator>();
        anim_ballrel_map2 = ImageParentLevel2.GetComponent<Animator>();
        anim_shop = ImageShopParent.GetComponent<Animator>();
        anim_coin_parent = Image_Coin_Parent.GetComponent<Animator>();
    }

    /// <summary>
    /// GetComponents returns the sources in component order on this GameObject, which is the order
    /// the indexes rely on.
    /// </summary>
    private void SetAudio()
    {
        _audio = gameObject.GetComponents<AudioSource>();
        _audio[0].Play();
        _audio[2].Play();
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so an object named "panel" must be active when
    /// the scene starts. Other methods call panel.SetActive without checking for null.
    /// </summary>
    private void SetPanel()
    {
        panel = GameObject.Find("panel");
        if (panel != null)
            panel.gameObject.SetActive(false);
        else
            print("panel map null");
    }

    /// <summary>
    /// Dragging runs before the tap checks. ChooseFlat and DisiableImage each raycast the same
    /// release point on their own.
    /// </summary>
    void Update()
    {
        CheckCamera();
        ChooseFlat();
        DisiableImage();
    }

    void CheckCamera()
    {
        // Clamps x to the range -3.6 to 3.6. A clamp also resets y to 0 and z to -10.
        if (this.transform.position.x < -3.6) this.gameObject.transform.position = new Vector3(-3.6f, 0, -10);
        if (this.transform.position.x > 3.6) this.gameObject.transform.position = new Vector3(3.6f, 0, -10);
        if (Input.GetMouseButtonUp(0))
            heldFrames = 0;
        if (Input.GetMouseButton(0))
        {
            heldFrames++;
            // On the first held frame previousPos still holds the last point of the previous drag.
            // Requiring more than 3 frames keeps that stale value from causing a jump.
            previousPos = currentPos;
            currentPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (heldFrames > 3)
            {
                // A pointer moving left more than 0.2 units between frames moves the camera right,
                // so the map follows the finger. For example, x going from 1.0 to 0.7 gives 0.3 >
                // 0.2, and at Speed 20 and a 0.016 s frame the camera moves 0.32 units.
                if (previousPos.x - currentPos.x > 0.2)
                {
                    if (this.transform.position.x < 3.6)
                        this.gameObject.transform.Translate(Vector3.right * Time.deltaTime * Speed);
                    else
                        this.gameObject.transform.position = new Vector3(3.6f, 0, -10);
                }
                if (currentPos.x - previousPos.x > 0.2)
                {
                    if (this.transform.position.x > -3.6)
                        this.gameObject.transform.Translate(Vector3.left * Time.deltaTime * Speed);
                    else
                        this.gameObject.transform.position = new Vector3(-3.6f, 0, -10);
                }

            }
        }


    }
    /// <summary>
    /// On release over a collider tagged "enemy", hides all seven level images and panel. The shop
    /// image and the scroll view are left as they are.
    /// </summary>
    void DisiableImage()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Vector2 mousePos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero direction makes the raycast a point test that returns the collider under the
            // release point, if there is one.
            RaycastHit2D hit = Physics2D.Raycast(mousePos2D, Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.transform.tag == "enemy")
                {
                    ImageParentLevel1.gameObject.SetActive(false);
                    ImageParentLevel2.gameObject.SetActive(false);
                    ImageParentLevel3.gameObject.SetActive(false);
                    ImageParentLevel4.gameObject.SetActive(false);
                    ImageParentLevel5.gameObject.SetActive(false);
                    ImageParentLevel6.gameObject.SetActive(false);
                    ImageParentLevel7.gameObject.SetActive(false);
                    panel.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Each tag opens one level image together with panel and sets Speed to 0. The tags checked are
    /// "vtflat1" to "vtflat4" and "virtual5" to "virtual7", and they must match exactly. Stage 1
    /// uses SetAnimBallelMap1, while stages 2 to 7 all use SetAnimBallelMap2.
    /// </summary>
    void ChooseFlat()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Vector3 mousePos2d = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast(mousePos2d, Vector3.zero);
            if (hit.collider != null)
            {
                if (hit.transform.tag == "vtflat1")
                {                 
                    _audio[1].Play();
                    panel.gameObject.SetActive(true);
                    ImageParentLevel1.gameObject.SetActive(true);
                    StartCoroutine(SetAnimBallelMap1());
                    TapHereImage.gameObject.SetActive(false);
                    Speed = 0;
                }

                if (hit.transform.tag == "vtflat2")
                {
                    _audio[1].Play();
                    panel.SetActive(true);
                    ImageParentLevel2.gameObject.SetActive(true);
                    StartCoroutine(SetAnimBallelMap2());
                    Speed = 0;
                }
                if (hit.transform.tag == "vtflat3")
                {
                    _audio[1].Play();
                    panel.SetActive(true);
                    ImageParentLevel3.gameObject.SetActive(true);
                    StartCoroutine(SetAnimBallelMap2());
                    Speed = 0;
                }
                if (hit.transform.tag == "vtflat4")
                {
                    _audio[1].Play();
                    panel.SetActive(true);
                    ImageParentLevel4.gameObject.SetActive(true);
                    StartCoroutine(SetAnimBallelMap2());
                    Speed = 0;
                }
                if (hit.transform.tag == "virtual5")
                {
                    _audio[1].Play();
                    panel.SetActive(true);
                    ImageParentLevel5.gameObject.SetActive(true);
                    StartCoroutine(SetAnimBallelMap2());
                    Speed = 0;
                }
                if (hit.transform.tag == "virtual6")
                {
                    _audio[1].Play();
                    panel.SetActive(true);
                    ImageParentLevel6.gameObject.SetActive(true);
                    StartCoroutine(SetAnimBallelMap2());
                    Speed = 0;
                }
                if (hit.transform.tag == "virtual7")
                {
                    _audio[1].Play();
                    panel.SetActive(true);
                    ImageParentLevel7.gameObject.SetActive(true);
                    StartCoroutine(SetAnimBallelMap2());
                    Speed = 0;
                }
            }
        }
    }
    public void ClickButtonBack()
    {
        // Loads the scene called "MainScene" by name, which must be in the build settings.
        Application.LoadLevel("MainScene");
        _audio[1].Play();
    }

    /// <summary>
    /// After 0.35 s, switches the ImageParentLevel2 animator from "isRun" to "isNormal" and plays
    /// sound 3. It changes the stage 2 animator even when the image opened is for stages 3 to 7.
    /// </summary>
    IEnumerator SetAnimBallelMap2()
    {
        yield return new WaitForSeconds(0.35f);
        anim_ballrel_map2.SetBool("isRun", false);
        anim_ballrel_map2.SetBool("isNormal", true);
        _audio[3].Play();
    }
    /// <summary>
    /// Same 0.35 s switch for the stage 1 image, without a sound.
    /// </summary>
    IEnumerator SetAnimBallelMap1()
    {
        yield return new WaitForSeconds(0.35f);
        anim_ballrel_map1.SetBool("isRun", false);
        anim_ballrel_map1.SetBool("isNormal", true);
    }
    IEnumerator SetAnimFlat2()
    {
        yield return new WaitForSeconds(0.4f);
        anim_flat2.SetBool("isFlat", false);
        anim_flat2.SetBool("isFlatNormal", true);
    }
    /// <summary>
    /// Each ClickToBalletMap method plays the click sound and loads a scene by name: "Map1V2" for
    /// stage 1 and "Map2" to "Map7" for the rest.
    /// </summary>
    public void ClickToBalletMap1()
    {
        _audio[1].Play();
        Application.LoadLevel("Map1V2");
    }
    public void ClickToBalletMap2()
    {
        _audio[1].Play();
        Application.LoadLevel("Map2");
    }
    public void ClickToBalletMap3()
    {
        _audio[1].Play();
        Application.LoadLevel("Map3");
    }
    public void ClickToBalletMap4()
    {
        _audio[1].Play();
        Application.LoadLevel("Map4");
    }
    public void ClickToBalletMap5()
    {
        _audio[1].Play();
        Application.LoadLevel("Map5");
    }
    public void ClickToBalletMap6()
    {
        _audio[1].Play();
        Application.LoadLevel("Map6");
    }
    public void ClickToBalletMap7()
    {
        _audio[1].Play();
        Application.LoadLevel("Map7");
    }
    /// <summary>
    /// Opens panel and the shop image, then 0.15 s later VisiableImageShopPanel switches the shop
    /// animator to "isNormal".
    /// </summary>
    public void ClickButtonShop()
    {
        _audio[1].Play();
        panel.SetActive(true);
        ImageShopParent.gameObject.SetActive(true);
        StartCoroutine(VisiableImageShopPanel());
    }

    IEnumerator VisiableImageShopPanel()
    {
        yield return new WaitForSeconds(0.15f);
        anim_shop.SetBool("isRun", false);
        anim_shop.SetBool("isNormal", true);
    }
    /// <summary>
    /// Closes the shop and clears the coin animator's "hettien" state, which the purchase methods
    /// set when the balance is too low.
    /// </summary>
    public void ClickButtonX()
    {
        _audio[1].Play();
        panel.SetActive(false);
        ImageShopParent.gameObject.SetActive(false);
        anim_coin_parent.SetBool("hettien", false);
        anim_coin_parent.SetBool("normal", true);

    }
    /// <summary>
    /// Opens the scroll view behind panel; ClickButtonX2 closes both.
    /// </summary>
    public void ClickButtonLab()
    {
        panel.SetActive(true);
        UIScrollView.SetActive(true);
    }
    public void ClickButtonX2()
    {
        panel.SetActive(false);
        UIScrollView.SetActive(false);
    }
    /// <summary>
    /// Costs 100. The balance is re-read from PlayerPrefs and an exact balance is enough (&gt;=).
    /// On success the new balance and count are saved and the feedback image shows for 0.5 s.
    /// Example: 250 becomes 150 and dynamite goes from 2 to 3. Otherwise the coin animator is set
    /// to "hettien".
    /// </summary>
    public void ClickButtonDynamite()
    {
        _audio[1].Play();
        coin = PlayerPrefs.GetInt("coin");
        if (coin >= 100)
        {
            coin = coin - 100;
            txt_Coint.text = "" + coin;
            print("buy success!");
            PlayerPrefs.SetInt("coin", coin);
            numberDynamite++;
            PlayerPrefs.SetInt("dynamite", numberDynamite);
            Image_Dynamite_Anim.SetActive(true);
            StartCoroutine(DisiableImageDynamiteAnim());
        }
        else
        {
            print("het tien");
            anim_coin_parent.SetBool("hettien", true);
            anim_coin_parent.SetBool("normal", false);
        }
    }
    /// <summary>
    /// Same purchase flow as dynamite at a price of 200, with a 0.5 s feedback image.
    /// </summary>
    public void ClickButtonIceBoom()
    {
        _audio[1].Play();
        coin = PlayerPrefs.GetInt("coin");
        if (coin >= 200)
        {
            coin = coin - 200;
            txt_Coint.text = "" + coin;
            print("buy success!");
            PlayerPrefs.SetInt("coin", coin);
            numberIceBoom++;
            PlayerPrefs.SetInt("iceboom", numberIceBoom);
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
    /// Same purchase flow at a price of 400, with an 0.8 s feedback image.
    /// </summary>
    public void ClickButtonLaser()
    {
        _audio[1].Play();
        coin = PlayerPrefs.GetInt("coin");
        if (coin >= 400)
        {
            coin = coin - 400;
            txt_Coint.text = "" + coin;
            print("buy success!");
            PlayerPrefs.SetInt("coin", coin);
            numberLaser++;
            PlayerPrefs.SetInt("laser", numberLaser);
            Image_Laser_Anim.SetActive(true);
            StartCoroutine(DisiableImageLaserAnim());
        }
        else
        {
            anim_coin_parent.SetBool("hettien", true);
            anim_coin_parent.SetBool("normal", false);
            print("het tien");
        }
    }
    /// <summary>
    /// Each purchase starts its own coroutine. After a second buy inside the delay, the first
    /// coroutine hides the image early.
    /// </summary>
    IEnumerator DisiableImageDynamiteAnim()
    {
        yield return new WaitForSeconds(0.5f);
        Image_Dynamite_Anim.SetActive(false);
    }
    IEnumerator DisiableImageIceBoomAnim()
    {
        yield return new WaitForSeconds(0.5f);
        Image_IceBoom_Anim.SetActive(false);
    }
    IEnumerator DisiableImageLaserAnim()
    {
        yield return new WaitForSeconds(0.8f);
        Image_Laser_Anim.SetActive(false);
    }
}
