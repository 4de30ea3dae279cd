/*
 * Handles tap-driven tower placement on two build slots. Tapping a slot opens the menu panel over
 * it and records which slot is selected. A first tap on a weapon entry spawns a preview tower
 * there with its collider off and shows a range circle; a second tap on the same entry confirms it
 * through InstantiateTower. click8 and click1 count taps on the Testlagun and Minigun entries, and
 * ResetClick cancels a pending preview when the selection changes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;


public class TestManagerActiveSlot : MonoBehaviour
{
    public GameObject active_slot1;
    public GameObject active_slot2;
    public GameObject active_slot3;

    public GameObject menu_mainpanel1;
    public GameObject Circle;
    public GameObject Virtual;
    RaycastHit2D hit;
    Vector3 worldPoint;
    Vector3 posActiveSlot;

    public GameObject Testlagun;
    public GameObject Minigun;
    public GameObject menu_teslagun;
    public GameObject menu_minigun;
    public GameObject iconOK;


    /// <summary>
    /// Per-slot towers and their Virtual objects: names ending in 1 belong to active_slot1, names
    /// ending in 2 to active_slot2.
    /// </summary>
    private GameObject tg1;
    private GameObject tg2;
    private GameObject mg1;
    private GameObject mg2;
    private GameObject vt1;
    private GameObject vt2;

    /// <summary>
    /// Tap counters for the menu_testlagun1 and menu_minigun1 entries: 0 means nothing pending, 1
    /// means a preview is shown, and 2 confirms and then resets to 0.
    /// </summary>
    private int click8;
    private int click1;
    /// <summary>
    /// Record which slot the open menu belongs to. At most one is true, and both go false after a
    /// confirm.
    /// </summary>
    private bool clickActiveSlot1;
    private bool clickActiveSlot2;

    private float delay;
    // Start is called before the first frame update
    void Start()
    {
        // Also serves as the tween duration, in seconds, for the menu and circle pop-in.
        delay = 0.25f;
        click8 = 0;
        click1 = 0;
        clickActiveSlot1 = false;
        clickActiveSlot2 = false;
    }

    // Update is called once per frame
    void Update()
    {
       if(Input.GetMouseButtonDown(0))
       {
           worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
           // A zero direction makes the raycast test only the collider under the tapped world
           // point.
           hit = Physics2D.Raycast(worldPoint,Vector2.zero);

               // Selecting slot 1 recycles the slot 2 previews whose counter is 1 and resets those
               // counters. It disables slot 1's collider so a repeat tap does nothing, keeps slot
               // 2 tappable, and shrinks the circle away over 0.3 seconds.
               if(hit.collider != null && hit.transform.tag == "Active_Slot1")
               {
                   SetDoScaleGameObj(menu_mainpanel1,active_slot1.transform.position.x,active_slot1.transform.position.y,0,1.6f,1.6f,delay);
                   clickActiveSlot1 = true;
                   clickActiveSlot2 = false;
                   iconOK.SetActive(false);
                   click1 = ResetClick(click1,1,0,mg2);
                   click8 = ResetClick(click8,1,0,tg2);
                    active_slot1.GetComponent<BoxCollider2D>().enabled = false;
                    active_slot2.GetComponent<BoxCollider2D>().enabled = true;
                Circle.transform.DOScale(new Vector3(0,0,0),.3f);
               }

               if(hit.collider != null && hit.transform.tag == "Active_Slot2")
               {
                   SetDoScaleGameObj(menu_mainpanel1,active_slot2.transform.position.x,active_slot2.transform.position.y,0,1.6f,1.6f,delay);
                    clickActiveSlot1 = false;
                    clickActiveSlot2 = true;
                    iconOK.SetActive(false);
                    click1 = ResetClick(click1,1,0,mg1);
                    click8 = ResetClick(click8,1,0,tg1);
                    active_slot1.GetComponent<BoxCollider2D>().enabled = true;
                    active_slot2.GetComponent<BoxCollider2D>().enabled = false;
                Circle.transform.DOScale(new Vector3(0,0,0),.3f);
               }

               if( hit.collider != null && hit.transform.tag == "menu_testlagun1" )
               {
                    // Example: the first tap makes click8 1 and spawns a preview; the second makes
                    // it 2 and confirms. Selecting a slot in between drops it back to 0 through
                    // ResetClick.
                    click8 += 1; 
                   if(click8 == 1)
                   {
                       iconOK.SetActive(true);
                       iconOK.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y,0);

                       if(clickActiveSlot1)
                       {
                           SetDoScaleGameObj(Circle,active_slot1.transform.position.x,active_slot1.transform.position.y,0,1.4f,0.7f,delay);
                           posActiveSlot = new Vector3(active_slot1.transform.position.x,active_slot1.transform.position.y,0);
                           print(posActiveSlot);
                           tg1 = SpawnTower(tg1,Testlagun,posActiveSlot);
                           // Spawning a Testlagun preview cancels a pending Minigun preview for
                           // the slot, so only one weapon is previewed at a time.
                           click1 = ResetClick(click1,1,0,mg1);
                       }

                       if(clickActiveSlot2)
                       {
                           
                           SetDoScaleGameObj(Circle,active_slot2.transform.position.x,active_slot2.transform.position.y,0,1.4f,0.7f,delay);
                           posActiveSlot = new Vector3(active_slot2.transform.position.x,active_slot2.transform.position.y,0);
                           tg2 = SpawnTower(tg2,Testlagun,posActiveSlot);
                           click1 = ResetClick(click1,1,0,mg2);
                       }

                   }

                   if(click8 == 2)
                   {
                       // Both calls run, but only the one whose slot flag is true acts.
                       // posActiveSlot still holds that slot's position from the first tap.
                       InstantiateTower(clickActiveSlot1,tg1,vt1,Virtual,Circle,active_slot1,posActiveSlot,"testlagun1","virtual1");
                       InstantiateTower(clickActiveSlot2,tg2,vt2,Virtual,Circle,active_slot2,posActiveSlot,"testlagun2","virtual2");
                        menu_mainpanel1.SetActive(false);
                        click8 = 0;
                        iconOK.SetActive(false);
                        clickActiveSlot1 = false;
                        clickActiveSlot2 = false;
                   }
               }

            if(hit.collider != null && hit.transform.tag == "menu_minigun1")
               {
                     click1 += 1;
                     if(click1 == 1)
                     {
                       iconOK.SetActive(true);
                       iconOK.transform.position = new Vector3(hit.transform.position.x,hit.transform.position.y,0);

                       if(clickActiveSlot1)
                       {
                           SetDoScaleGameObj(Circle,active_slot1.transform.position.x,active_slot1.transform.position.y,0,1.4f,0.7f,delay);
                           posActiveSlot = new Vector3(active_slot1.transform.position.x,active_slot1.transform.position.y,0);
                           // Same steps as SpawnTower, inline: the collider stays off until
                           // InstantiateTower turns it on.
                           mg1 = Minigun.Spawn(posActiveSlot,Quaternion.identity);
                           mg1.SetActive(true);
                           mg1.GetComponent<CircleCollider2D>().enabled = false;
                           click8 =  ResetClick(click8,1,0,tg1);
                       }

                       if(clickActiveSlot2)
                       {
                           SetDoScaleGameObj(Circle,active_slot2.transform.position.x,active_slot2.transform.position.y,0,1.4f,0.7f,delay);
                           posActiveSlot = new Vector3(active_slot2.transform.position.x,active_slot2.transform.position.y,0);
                           mg2 = Minigun.Spawn(posActiveSlot,Quaternion.identity);
                           mg2.SetActive(true);
                           mg2.GetComponent<CircleCollider2D>().enabled = false;
                           click8 = ResetClick(click8,1,0,tg2);
                       }

                     }
                    if(click1 == 2)
                    {
                        // InstantiateTower returns the spawned Virtual, or the one it was given
                        // when its slot is not the one confirmed.
                        vt1 = InstantiateTower(clickActiveSlot1,mg1,vt1,Virtual,Circle,active_slot1,posActiveSlot,"minigun1","virtual1");
                        vt2 = InstantiateTower(clickActiveSlot2,mg2,vt2,Virtual,Circle,active_slot2,posActiveSlot,"minigun2","virtual2");
                        menu_mainpanel1.SetActive(false);
                        click1 = 0;
                        iconOK.SetActive(false);
                        clickActiveSlot1 = false;
                        clickActiveSlot2 = false;
                    }
                }
        }
    }
    /// <summary>
    /// Activates obj, moves it into place, and tweens its scale from zero to the target over delays
    /// seconds, with z scale 0. With the values used, the menu pops to 1.6 by 1.6 and the circle to
    /// a 1.4 by 0.7 ellipse.
    /// </summary>
    void SetDoScaleGameObj(GameObject obj,float xPos,float yPos,float zPos,float xScale,float yScale,float delays)
    {
        obj.SetActive(true);
        obj.transform.position = new Vector3(xPos,yPos,zPos);
        obj.transform.localScale = new Vector3(0,0,0);
        obj.transform.DOScale(new Vector3(xScale,yScale,0),delays);
    }
    /// <summary>
    /// Returns resetValue and recycles obj when click equals matchValue, otherwise returns click
    /// unchanged; with the arguments used here a count of 1 drops back to 0 and its preview is
    /// recycled.
    /// </summary>
    int ResetClick(int click, int matchValue ,int resetValue , GameObject obj)
    {
       if(click == matchValue)
       {
           click = resetValue;
           obj.Recycle();
       }
       return click;
    }
    /// <summary>
    /// The incoming SaveTowers is only overwritten, not recycled, so callers must store the
    /// returned object.
    /// </summary>
    GameObject SpawnTower(GameObject SaveTowers , GameObject tower,Vector3 pos)
    {
        SaveTowers = tower.Spawn(pos,Quaternion.identity);
        SaveTowers.SetActive(true);
        SaveTowers.GetComponent<CircleCollider2D>().enabled = false;
        return SaveTowers;
    }

     /// <summary>
     /// When isActive is true, it turns the preview's collider on, retags it, spawns a Virtual at
     /// posActiveSlots, and hides both the circle and the slot so the slot cannot be tapped again.
     /// When isActive is false nothing is touched, so objTower may be null.
     /// </summary>
     GameObject InstantiateTower(bool isActive , GameObject objTower ,GameObject objvt, GameObject vt , GameObject circles , GameObject activeSlot,Vector3 posActiveSlots,string tagTower, string tagVirtual)
     {
         if(isActive)
         {
             objTower.GetComponent<CircleCollider2D>().enabled = true;
             objTower.tag = tagTower;
             objvt = vt.Spawn(posActiveSlots,Quaternion.identity);
             objvt.tag =tagVirtual;
             objvt.SetActive(true);
             circles.SetActive(false);
             activeSlot.SetActive(false);
         }
         return objvt;
     }
   
}
