/*
 * Holds scene references to numbered tower, menu, upgrade, price and slot objects for six tower
 * families (minigun, firegun, ice, rocket, laser and testlagun). At startup it sorts those
 * references into lists and passes each family's level-two and level-three objects to SetTagTower.
 * Awake creates most of the private lists. Start then runs a fixed sequence: gold setup, value
 * initialization, filling every list, SetTagMenuUpgrade, and finally one SetTagTower call per
 * family and level. The public fields are set in the Unity Inspector, while the lists, counters,
 * flags and timers are private state shared by the class's methods.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class ManagerActiveSlotMap2 : MonoBehaviour {
    /// <summary>
    /// Public GameObject fields on a MonoBehaviour are serialized by Unity, so these and every
    /// numbered public field below take whatever object is assigned in the Inspector and stay null
    /// if left empty.
    /// </summary>
    public GameObject ManagerOurTroops;
    public GameObject Emptytouch;
    /// <summary>
    /// Unity does not serialize private lists, so each of these is null until code assigns it;
    /// Awake creates all of them except listMinigun and listIconOk.
    /// </summary>
    List<GameObject> listMinigun;
    List<GameObject> listIconOk;
    List<GameObject> listMainMenuPanel;
    List<GameObject> listMenuUpgrade;
    List<GameObject> listFiregun;
    List<GameObject> listIcegun;
    List<GameObject> listRocketgun;
    List<GameObject> listLasergun;
    List<GameObject> listMenuLasergun;
    List<GameObject> listMenuLasergunDis;
    List<GameObject> listMenuFiregun;
    List<GameObject> listMenuFiregunDis;
    List<GameObject> listMenuMinigun;
    List<GameObject> listMenuMinigunDis;
    List<GameObject> listMenuIcegun;
    List<GameObject> listMenuIcegunDis;
    List<GameObject> listMenuRocketgun;
    List<GameObject> listMenuRocketgunDis;
    List<GameObject> listTestlagun;
    List<GameObject> listMenuTestlagunDis;
    List<GameObject> listMenuTestlagun;
    /// <summary>
    /// Created in Awake and filled by AddListMenuPrice, which is the last list-building call in
    /// Start.
    /// </summary>
    List<GameObject> listMenuPrice;
 
    /// <summary>
    /// Each numbered group runs from 1 to 10, and Start hands groups to helpers in that same
    /// ascending order, as the SetTagTower calls show; keeping a group's numbering intact keeps its
    /// positions aligned.
    /// </summary>
    public GameObject menu_mainpanel1;
    public GameObject menu_mainpanel2;
    public GameObject menu_mainpanel3;
    public GameObject menu_mainpanel4;
    public GameObject menu_mainpanel5;
    public GameObject menu_mainpanel6;
    public GameObject menu_mainpanel7;
    public GameObject menu_mainpanel8;
    public GameObject menu_mainpanel9;
    public GameObject menu_mainpanel10;
    /// <summary>
    /// Level-one minigun objects; their upgraded counterparts are the minigunNlv2 and minigunNlv3
    /// fields further down.
    /// </summary>
    public GameObject minigun1;
    public GameObject minigun2;
    public GameObject minigun3;
    public GameObject minigun4;
    public GameObject minigun5;
    public GameObject minigun6;
    public GameObject minigun7;
    public GameObject minigun8;         
    public GameObject minigun9;
	public GameObject minigun10;
    public GameObject circle2;                              
    public GameObject firegun1;
    public GameObject firegun2;
    public GameObject firegun3;
    public GameObject firegun4;
    public GameObject firegun5;
    public GameObject firegun6;
    public GameObject firegun7;
    public GameObject firegun8;
    public GameObject firegun9;
    public GameObject firegun10;
    /// <summary>
    /// The ice family's level-one objects are named shootice, while its level-two and level-three
    /// fields are named icegunNlv2 and icegunNlv3, so searching by one spelling will not find the
    /// other.
    /// </summary>
    public GameObject shootice1;
    public GameObject shootice2;
    public GameObject shootice3;
    public GameObject shootice4;
    public GameObject shootice5;
    public GameObject shootice6;
    public GameObject shootice7;
    public GameObject shootice8;
    public GameObject shootice9;
    public GameObject shootice10;
    public GameObject rocketgun1;
    public GameObject rocketgun2;
    public GameObject rocketgun3;
    public GameObject rocketgun4;
    public GameObject rocketgun5;
    public GameObject rocketgun6;
    public GameObject rocketgun7;
    public GameObject rocketgun8;
    public GameObject rocketgun9;
    public GameObject rocketgun10;

    public GameObject lasergun1;
    public GameObject lasergun2;
    public GameObject lasergun3;
    public GameObject lasergun4;
    public GameObject lasergun5;
    public GameObject lasergun6;
    public GameObject lasergun7;
    public GameObject lasergun8;
    public GameObject lasergun9;
    public GameObject lasergun10;
    /// <summary>
    /// C# names are case-sensitive, so these capital-T fields are separate from the lowercase
    /// testlagunNlv2 and testlagunNlv3 fields, which are the ones passed to SetTagTower.
    /// </summary>
    public GameObject Testlagun1;
    public GameObject Testlagun2;
    public GameObject Testlagun3;
    public GameObject Testlagun4;
    public GameObject Testlagun5;
    public GameObject Testlagun6;
    public GameObject Testlagun7;
    public GameObject Testlagun8;
    public GameObject Testlagun9;
    public GameObject Testlagun10;


    public GameObject menu_testlagun1;
    public GameObject menu_testlagun2;
    public GameObject menu_testlagun3;
    public GameObject menu_testlagun4;
    public GameObject menu_testlagun5;
    public GameObject menu_testlagun6;
    public GameObject menu_testlagun7;
    public GameObject menu_testlagun8;
    public GameObject menu_testlagun9;
    public GameObject menu_testlagun10;
    public GameObject menu_testlagun1_dis;
    public GameObject menu_testlagun2_dis;
    public GameObject menu_testlagun3_dis;
    public GameObject menu_testlagun4_dis;
    public GameObject menu_testlagun5_dis;
    public GameObject menu_testlagun6_dis;
    public GameObject menu_testlagun7_dis;
    public GameObject menu_testlagun8_dis;
    public GameObject menu_testlagun9_dis;
    public GameObject menu_testlagun10_dis;

    /// <summary>
    /// The first field in this group is named icon_ok with no digit, and the rest continue from
    /// icon_ok2 to icon_ok10, so the unnumbered name stands for position 1.
    /// </summary>
    public GameObject icon_ok;
    public GameObject icon_ok2;
    public GameObject icon_ok3;
    public GameObject icon_ok4;
    public GameObject icon_ok5;
    public GameObject icon_ok6;
    public GameObject icon_ok7;
    public GameObject icon_ok8;
    public GameObject icon_ok9;
    public GameObject icon_ok10;
    public GameObject active_slot1;
    public GameObject active_slot2;
    public GameObject active_slot3;
    public GameObject active_slot4;
    public GameObject active_slot5;
    public GameObject active_slot6;
    public GameObject active_slot7;
    public GameObject active_slot8;
    public GameObject active_slot9;
    public GameObject active_slot10;
    public GameObject Virtual1;
    public GameObject Virtual2;
    public GameObject Virtual3;
    public GameObject Virtual4;
    public GameObject Virtual5;
    public GameObject Virtual6;
    public GameObject Virtual7;
    public GameObject Virtual8;      
    public GameObject Virtual9;
	public GameObject Virtual10;
    /// <summary>
    /// As with icon_ok, the first upgrade menu has no digit; the _chil and _dis groups that follow
    /// do start at 1.
    /// </summary>
    public GameObject menu_upgrade;
    public GameObject menu_upgrade2;
    public GameObject menu_upgrade3;
    public GameObject menu_upgrade4;
    public GameObject menu_upgrade5;
    public GameObject menu_upgrade6;
    public GameObject menu_upgrade7;
    public GameObject menu_upgrade8;
    public GameObject menu_upgrade9;     
	public GameObject menu_upgrade10;
    public GameObject menu_upgrade1_chil;
    public GameObject menu_upgrade2_chil;
    public GameObject menu_upgrade3_chil;
    public GameObject menu_upgrade4_chil;
    public GameObject menu_upgrade5_chil;
    public GameObject menu_upgrade6_chil;
    public GameObject menu_upgrade7_chil;
    public GameObject menu_upgrade8_chil;
    public GameObject menu_upgrade9_chil;
	public GameObject menu_upgrade10_chil;
    public GameObject menu_upgrade1_dis;
    public GameObject menu_upgrade2_dis;
    public GameObject menu_upgrade3_dis;
    public GameObject menu_upgrade4_dis;
    public GameObject menu_upgrade5_dis;
    public GameObject menu_upgrade6_dis;
    public GameObject menu_upgrade7_dis;
    public GameObject menu_upgrade8_dis;
    public GameObject menu_upgrade9_dis;
	public GameObject menu_upgrade10_dis;
    /// <summary>
    /// Every tower family has a pair of menu groups, a plain one and a _dis one, and Start fills a
    /// separate list for each (for example AddListMenuFireGun and AddListMenuFireGunDis), so adding
    /// a slot means extending both groups.
    /// </summary>
    public GameObject menu_firegun1_dis;
    public GameObject menu_firegun2_dis;
    public GameObject menu_firegun3_dis;
    public GameObject menu_firegun4_dis;
    public GameObject menu_firegun5_dis;
    public GameObject menu_firegun6_dis;
    public GameObject menu_firegun7_dis;
    public GameObject menu_firegun8_dis;
    public GameObject menu_firegun9_dis;  
	public GameObject menu_firegun10_dis;
    public GameObject menu_firegun1;
    public GameObject menu_firegun2;
    public GameObject menu_firegun3;
    public GameObject menu_firegun4;
    public GameObject menu_firegun5;
    public GameObject menu_firegun6;
    public GameObject menu_firegun7;
    public GameObject menu_firegun8;
    public GameObject menu_firegun9;    
	public GameObject menu_firegun10;
    public GameObject menu_minigun1_dis;
    public GameObject menu_minigun2_dis;
    public GameObject menu_minigun3_dis;
    public GameObject menu_minigun4_dis;
    public GameObject menu_minigun5_dis;
    public GameObject menu_minigun6_dis;
    public GameObject menu_minigun7_dis;
    public GameObject menu_minigun8_dis;
    public GameObject menu_minigun9_dis;
    public GameObject menu_minigun10_dis;
    public GameObject menu_minigun1;
    public GameObject menu_minigun2;
    public GameObject menu_minigun3;
    public GameObject menu_minigun4;
    public GameObject menu_minigun5;
    public GameObject menu_minigun6;
    public GameObject menu_minigun7;
    public GameObject menu_minigun8;
    public GameObject menu_minigun9;
	public GameObject menu_minigun10;

    public GameObject menu_icegun1_dis;
    public GameObject menu_icegun2_dis;
    public GameObject menu_icegun3_dis;
    public GameObject menu_icegun4_dis;
    public GameObject menu_icegun5_dis;
    public GameObject menu_icegun6_dis;
    public GameObject menu_icegun7_dis;
    public GameObject menu_icegun8_dis;
    public GameObject menu_icegun9_dis;
    public GameObject menu_icegun10_dis;
    public GameObject menu_icegun1;
    public GameObject menu_icegun2;
    public GameObject menu_icegun3;
    public GameObject menu_icegun4;
    public GameObject menu_icegun5;
    public GameObject menu_icegun6;
    public GameObject menu_icegun7;
    public GameObject menu_icegun8;
    public GameObject menu_icegun9;
    public GameObject menu_icegun10;

    //rocketgun
    public GameObject menu_rocketgun1;
    public GameObject menu_rocketgun2;
    public GameObject menu_rocketgun3;
    public GameObject menu_rocketgun4;
    public GameObject menu_rocketgun5;
    public GameObject menu_rocketgun6;
    public GameObject menu_rocketgun7;
    public GameObject menu_rocketgun8;
    public GameObject menu_rocketgun9;
    public GameObject menu_rocketgun10;

    public GameObject menu_rocketgun1_dis;
    public GameObject menu_rocketgun2_dis;
    public GameObject menu_rocketgun3_dis;
    public GameObject menu_rocketgun4_dis;
    public GameObject menu_rocketgun5_dis;
    public GameObject menu_rocketgun6_dis;
    public GameObject menu_rocketgun7_dis;
    public GameObject menu_rocketgun8_dis;
    public GameObject menu_rocketgun9_dis;
    public GameObject menu_rocketgun10_dis;

    public GameObject menu_lasergun1;
    public GameObject menu_lasergun2;
    public GameObject menu_lasergun3;
    public GameObject menu_lasergun4;
    public GameObject menu_lasergun5;
    public GameObject menu_lasergun6;
    public GameObject menu_lasergun7;
    public GameObject menu_lasergun8;
    public GameObject menu_lasergun9;
    public GameObject menu_lasergun10;

    public GameObject menu_lasergun1_dis;
    public GameObject menu_lasergun2_dis;
    public GameObject menu_lasergun3_dis;
    public GameObject menu_lasergun4_dis;
    public GameObject menu_lasergun5_dis;
    public GameObject menu_lasergun6_dis;
    public GameObject menu_lasergun7_dis;
    public GameObject menu_lasergun8_dis;
    public GameObject menu_lasergun9_dis;
    public GameObject menu_lasergun10_dis;

    /// <summary>
    /// Every lv2 and lv3 field of every family is passed to SetTagTower in Start, ten per call in
    /// ascending order, so an unassigned field here reaches that call as null.
    /// </summary>
    public GameObject minigun1lv2;
    public GameObject minigun2lv2;
    public GameObject minigun3lv2;
    public GameObject minigun4lv2;
    public GameObject minigun5lv2;
    public GameObject minigun6lv2;
    public GameObject minigun7lv2;
    public GameObject minigun8lv2;
    public GameObject minigun9lv2;
	public GameObject minigun10lv2;
    public GameObject firegun1lv2;
    public GameObject firegun2lv2;
    public GameObject firegun3lv2;
    public GameObject firegun4lv2;
    public GameObject firegun5lv2;
    public GameObject firegun6lv2;
    public GameObject firegun7lv2;
    public GameObject firegun8lv2;
    public GameObject firegun9lv2;
	public GameObject firegun10lv2;
    public GameObject icegun1lv2;
    public GameObject icegun2lv2;
    public GameObject icegun3lv2;
    public GameObject icegun4lv2;
    public GameObject icegun5lv2;
    public GameObject icegun6lv2;
    public GameObject icegun7lv2;
    public GameObject icegun8lv2;
    public GameObject icegun9lv2;
    public GameObject icegun10lv2;
    public GameObject rocketgun1lv2;
    public GameObject rocketgun2lv2;
    public GameObject rocketgun3lv2;
    public GameObject rocketgun4lv2;
    public GameObject rocketgun5lv2;
    public GameObject rocketgun6lv2;
    public GameObject rocketgun7lv2;
    public GameObject rocketgun8lv2;
    public GameObject rocketgun9lv2;
    public GameObject rocketgun10lv2;
    public GameObject lasergun1lv2;
    public GameObject lasergun2lv2;
    public GameObject lasergun3lv2;
    public GameObject lasergun4lv2;
    public GameObject lasergun5lv2;
    public GameObject lasergun6lv2;
    public GameObject lasergun7lv2;
    public GameObject lasergun8lv2;
    public GameObject lasergun9lv2;
    public GameObject lasergun10lv2;

    public GameObject testlagun1lv2;
    public GameObject testlagun2lv2;
    public GameObject testlagun3lv2;
    public GameObject testlagun4lv2;
    public GameObject testlagun5lv2;
    public GameObject testlagun6lv2;
    public GameObject testlagun7lv2;
    public GameObject testlagun8lv2;
    public GameObject testlagun9lv2;
    public GameObject testlagun10lv2;
 /// <summary>
 /// Level-three objects; each is handed to SetTagTower with exactly the same strings as the
 /// level-two object of the same family and number.
 /// </summary>
 public GameObject minigun1lv3;
    public GameObject minigun2lv3;
    public GameObject minigun3lv3;
    public GameObject minigun4lv3;
    public GameObject minigun5lv3;
    public GameObject minigun6lv3;
    public GameObject minigun7lv3;
    public GameObject minigun8lv3;
    public GameObject minigun9lv3;
	public GameObject minigun10lv3;
    public GameObject firegun1lv3;
    public GameObject firegun2lv3;
    public GameObject firegun3lv3;
    public GameObject firegun4lv3;
    public GameObject firegun5lv3;
    public GameObject firegun6lv3;
    public GameObject firegun7lv3;
    public GameObject firegun8lv3;
    public GameObject firegun9lv3;
	public GameObject firegun10lv3;
    public GameObject icegun1lv3;
    public GameObject icegun2lv3;
    public GameObject icegun3lv3;
    public GameObject icegun4lv3;
    public GameObject icegun5lv3;
    public GameObject icegun6lv3;
    public GameObject icegun7lv3;
    public GameObject icegun8lv3;
    public GameObject icegun9lv3;
    public GameObject icegun10lv3;
    public GameObject rocketgun1lv3;
    public GameObject rocketgun2lv3;
    public GameObject rocketgun3lv3;
    public GameObject rocketgun4lv3;
    public GameObject rocketgun5lv3;
    public GameObject rocketgun6lv3;
    public GameObject rocketgun7lv3;
    public GameObject rocketgun8lv3;
    public GameObject rocketgun9lv3;
    public GameObject rocketgun10lv3;
    public GameObject lasergun1lv3;
    public GameObject lasergun2lv3;
    public GameObject lasergun3lv3;
    public GameObject lasergun4lv3;
    public GameObject lasergun5lv3;
    public GameObject lasergun6lv3;
    public GameObject lasergun7lv3;
    public GameObject lasergun8lv3;
    public GameObject lasergun9lv3;
    public GameObject lasergun10lv3;

    public GameObject testlagun1lv3;
    public GameObject testlagun2lv3;
    public GameObject testlagun3lv3;
    public GameObject testlagun4lv3;
    public GameObject testlagun5lv3;
    public GameObject testlagun6lv3;
    public GameObject testlagun7lv3;
    public GameObject testlagun8lv3;
    public GameObject testlagun9lv3;
    public GameObject testlagun10lv3;
    /// <summary>
    /// C# int fields start at 0, so every click counter begins at zero for each new instance.
    /// </summary>
    private int click1;
    private int click2;
    private int click3;
    private int click4;
    private int click5;  
    private int click6;
    private int click7;
    private int click8;
    private int click_upgrade;
	/// <summary>
	/// Eleven price objects, declared out of numeric order (200 comes before 190), so field order
	/// here does not follow the number in each name.
	/// </summary>
	public GameObject menu_price_130;
    public GameObject menu_price_140;
    public GameObject menu_price_150;
    public GameObject menu_price_160;
	public GameObject menu_price_170;
	public GameObject menu_price_200;
	public GameObject menu_price_190;
	public GameObject menu_price_210;
	public GameObject menu_price_220;
	public GameObject menu_price_230;
	public GameObject menu_price_260;
    public Text txtGold;
    /// <summary>
    /// Because gold is public and serialized, the value set in the Inspector is its starting value
    /// until code changes it.
    /// </summary>
    public int gold;
	public GameObject icon_ok_upgrade;
    /// <summary>
    /// C# bool fields default to false, so every family starts with its isActive flag off.
    /// </summary>
    private bool isActiveMinigun;
    private bool isActiveFireGun;
    private bool isActiveShootIce;
    private bool isActiveRocketGun;
    private bool isActiveLaserGun;
    private bool isActiveTestlagun;
    /// <summary>
    /// Null until assigned, since private arrays are not serialized.
    /// </summary>
    AudioSource[] audio_click;
    /// <summary>
    /// Both floats start at 0.
    /// </summary>
    float delay;
    float color;
    public GameObject hint_panel_minigun;
    public GameObject hint_panel_firegun;
    public GameObject hint_panel_shootice;
    /// <summary>
    /// Private and unserialized, so all seven stay null until code assigns them; SetGoldMap is the
    /// first call in Start.
    /// </summary>
    GameObject SetGoldMap1;
    GameObject SetGoldMap2;
    GameObject SetGoldMap3;
    GameObject SetGoldMap4;
    GameObject SetGoldMap5;
    GameObject SetGoldMap6;
    GameObject SetGoldMap7;
                         
    /// <summary>
    /// Unity calls Awake before this object's Start, so the lists created here already exist when
    /// Start's AddList calls run. Recreating them here also means each instance starts with empty
    /// lists.
    /// </summary>
    private void Awake()
    {
        listMainMenuPanel = new List<GameObject>();
        listMenuUpgrade = new List<GameObject>();
        listFiregun = new List<GameObject>();
        listIcegun = new List<GameObject>();
        listRocketgun = new List<GameObject>();
        listLasergun = new List<GameObject>();
        listMenuLasergun = new List<GameObject>();
        listMenuLasergunDis = new List<GameObject>();
        listMenuFiregun = new List<GameObject>();
        listMenuFiregunDis =new List<GameObject>();
        listMenuMinigunDis = new List<GameObject>();
        listMenuMinigun = new List<GameObject>();
        listMenuIcegun = new List<GameObject>();
        listMenuIcegunDis = new List<GameObject>();
        listMenuRocketgun = new List<GameObject>();
        listMenuRocketgunDis = new List<GameObject>();
        listTestlagun = new List<GameObject>();
        listMenuTestlagun = new List<GameObject>();
        listMenuTestlagunDis = new List<GameObject>();
		listMenuPrice = new List<GameObject>();
    }
	/// <summary>
	/// Setup order matters: SetGoldMap and InitializationValues run first, every AddList call runs
	/// before SetTagMenuUpgrade, and the twelve SetTagTower calls come last, two per family (level
	/// two and level three).
	/// </summary>
	void Start () {
        SetGoldMap();
        InitializationValues();
        AddListMinigun();
        AddListIconOK();
        AddListMainMenuPanels();
        AddListFiregun();    
        AddListIcegun();
        AddListRocketgun();
        AddListLasergun();    
        AddListMenuLaserGun();
        AddListMenuLaserGunDis();
        AddListMenuFireGun();
        AddListMenuFireGunDis();       
        AddListMenuMinigun();
        AddListMenuMinigunDis();
        AddListMenuUpgrade();
        AddListMenuIcegun();
        AddListMenuIcegunDis();
        AddListMenuRocketgun();
        AddListMenuRocketgunDis();
        AddListTestlagun();
        AddListMenuTestlagun();
        AddListMenuTestlagunDis();
		AddListMenuPrice();
        // Runs right after AddListMenuUpgrade and the other list builders, and takes no arguments,
        // so it works only from state set up earlier in Start.
        SetTagMenuUpgrade();
        // Each SetTagTower call passes one family's ten objects in slot order, then ten strings in
        // the same order. For example, minigun3lv2 is the third object and "minigun3" the third
        // string. The next call repeats the identical strings for the level-three objects.
        SetTagTower(minigun1lv2, minigun2lv2, minigun3lv2, minigun4lv2, minigun5lv2, minigun6lv2, minigun7lv2, minigun8lv2, minigun9lv2,minigun10lv2, "minigun1", "minigun2", "minigun3", "minigun4", "minigun5", "minigun6", "minigun7", "minigun8", "minigun9", "minigun10");
        SetTagTower(minigun1lv3, minigun2lv3, minigun3lv3, minigun4lv3, minigun5lv3, minigun6lv3, minigun7lv3, minigun8lv3, minigun9lv3,minigun10lv3, "minigun1", "minigun2", "minigun3", "minigun4", "minigun5", "minigun6", "minigun7", "minigun8", "minigun9", "minigun10");
        SetTagTower(firegun1lv2, firegun2lv2, firegun3lv2, firegun4lv2, firegun5lv2, firegun6lv2, firegun7lv2, firegun8lv2, firegun9lv2, firegun10lv2, "firegun1", "firegun2", "firegun3", "firegun4", "firegun5", "firegun6", "firegun7", "firegun8", "firegun9","firegun10");
        SetTagTower(firegun1lv3, firegun2lv3, firegun3lv3, firegun4lv3, firegun5lv3, firegun6lv3, firegun7lv3, firegun8lv3, firegun9lv3, firegun10lv3, "firegun1", "firegun2", "firegun3", "firegun4", "firegun5", "firegun6", "firegun7", "firegun8", "firegun9","firegun10");
        // The ice strings are passed exactly as written and do not follow the icegun field names:
        // positions 1–6, 9 and 10 use "ShotIce", while positions 7 and 8 use "shootice". The
        // level-three call below repeats the same ten strings.
        SetTagTower(icegun1lv2, icegun2lv2, icegun3lv2, icegun4lv2, icegun5lv2, icegun6lv2, icegun7lv2, icegun8lv2, icegun9lv2, icegun10lv2, "ShotIce1", "ShotIce2", "ShotIce3", "ShotIce4", "ShotIce5", "ShotIce6", "shootice7", "shootice8", "ShotIce9", "ShotIce10");
        SetTagTower(icegun1lv3, icegun2lv3, icegun3lv3, icegun4lv3, icegun5lv3, icegun6lv3, icegun7lv3, icegun8lv3, icegun9lv3, icegun10lv3, "ShotIce1", "ShotIce2", "ShotIce3", "ShotIce4", "ShotIce5", "ShotIce6", "shootice7", "shootice8", "ShotIce9", "ShotIce10");
        // For rockets, the level-three call comes before the level-two call, unlike the other
        // families; both receive the same ten strings, so this order does not change which string
        // goes with which object.
        SetTagTower(rocketgun1lv3, rocketgun2lv3, rocketgun3lv3, rocketgun4lv3, rocketgun5lv3, rocketgun6lv3, rocketgun7lv3, rocketgun8lv3, rocketgun9lv3, rocketgun10lv3, "rocketgun1", "rocketgun2", "rocketgun3", "rocketgun4", "rocketgun5", "rocketgun6", "rocketgun7", "rocketgun8", "rocketgun9", "rocketgun10");
        SetTagTower(rocketgun1lv2, rocketgun2lv2, rocketgun3lv2, rocketgun4lv2, rocketgun5lv2, rocketgun6lv2, rocketgun7lv2, rocketgun8lv2, rocketgun9lv2, rocketgun10lv2, "rocketgun1", "rocketgun2", "rocketgun3", "rocketgun4", "rocketgun5", "rocketgun6", "rocketgun7", "rocketgun8", "rocketgun9", "rocketgun10");
        SetTagTower(lasergun1lv2, lasergun2lv2, lasergun3lv2, lasergun4lv2, lasergun5lv2, lasergun6lv2, lasergun7lv2, lasergun8lv2, lasergun9lv2, lasergun10lv2, "lasergun1", "lasergun2", "lasergun3", "lasergun4", "lasergun5", "lasergun6", "lasergun7","lasergun8", "lasergun9", "lasergun10");
        SetTagTower(lasergun1lv3, lasergun2lv3, lasergun3lv3, lasergun4lv3, lasergun5lv3, lasergun6lv3, lasergun7lv3, lasergun8lv3, lasergun9lv3,lasergun10lv3, "lasergun1", "lasergun2", "lasergun3", "lasergun4", "lasergun5", "lasergun6", "lasergun7","lasergun8", "lasergun9", "lasergun10");
        // These calls pass the lowercase testlagunNlv2 and testlagunNlv3 fields, not the capital-T
        // Testlagun fields, with lowercase "testlagun" strings.
        SetTagTower(testlagun1lv2, testlagun2lv2, testlagun3lv2, testlagun4lv2, testlagun5lv2, testlagun6lv2, testlagun7lv2, testlagun8lv2, testlagun9lv2, testlagun10lv2, "testlagun1", "testlagun2", "testlagun3", "testlagun4", "testlagun5", "testlagun6", "testlagun7", "testlagun8", "testlagun9", "testlagun10");
        SetTagTower(testlagun1lv3, testlagun2lv3, testlagun3lv3, testlagun4lv3, testlagun5lv3, testlagun6lv3, testlagun7lv3, testlagun8lv3, testlagun9lv3, testlagun10lv3, "testlagun1", "testlagun2", "testlagun3", "testlagun4", "testlagun5", "testlagun6", "testlagun7", "testlagun8", "testlagun9", "testlagun10");
	}
    /// <summary>
    /// Both are structs, so they hold default values rather than null until assigned; fields
    /// declared after Start are still fields of the whole class, and their position in the file has
    /// no effect.
    /// </summary>
    private RaycastHit2D hit;
    private Vector3 worldPoint;

}
