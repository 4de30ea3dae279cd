/*
 * Handles left-click selection in a tower-building scene using a zero-length 2D raycast at the
 * mouse's world position. A click on a "tower" shows the build UI at that tower. Clicks on
 * "UiAndScreen_21" or on a "sell"-tagged object need two clicks: the first shows Icon_Ok and the
 * second swaps Tower and Tower1. A click on "Virtual" opens the upgrade menu. confirmClicks is the
 * shared counter for the two-click confirmation and is cleared when a click hits nothing or a menu
 * is reset.
 */
using UnityEngine;

public class ManagerObject : MonoBehaviour {
	public GameObject Tower;
	public GameObject Tower1;
	public GameObject UiAndScreen;
	public GameObject Icon_Ok;
	public GameObject Menu_Upgrade;
	private int confirmClicks;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 vecRay = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A zero direction turns the ray into a point test that returns the collider
			// containing the clicked point.
			RaycastHit2D hit2D = Physics2D.Raycast(vecRay,Vector2.zero);
			if(hit2D.collider != null && hit2D.transform.tag=="tower")
			{
				print(hit2D.collider.name);
				UiAndScreen.gameObject.SetActive(true);
				UiAndScreen.gameObject.transform.position = hit2D.collider.transform.position;
				
				
			}
			else if(hit2D.collider==null)
			{
				UiAndScreen.gameObject.SetActive(false);
				Icon_Ok.gameObject.SetActive(false);
				confirmClicks=0;
			}
			// các case UiAndscreen_21
			if(hit2D.collider !=null && hit2D.transform.name =="UiAndScreen_21")
			{
				// These checks are separate ifs, so one click can run several branches. The
				// counter is shared, so a first click on the build slot followed by a click on a
				// sell object counts as the second confirmation.
				confirmClicks++;
				if(confirmClicks == 1){
					Icon_Ok.gameObject.SetActive(true);
					Icon_Ok.gameObject.transform.position = hit2D.transform.position;
				}
				if(confirmClicks == 2)
				{
					Tower1.gameObject.SetActive(true);
					// Tower1 takes Tower's position before Tower is hidden, so the upgraded tower
					// appears where the base one stood.
					Tower1.gameObject.transform.position = Tower.gameObject.transform.position;
					Tower.gameObject.SetActive(false);
					Icon_Ok.gameObject.SetActive(false);
					UiAndScreen.gameObject.SetActive(false);
					confirmClicks=0;
				}
				
			}
			// Tower1 de xoa
			if(hit2D.collider !=null && hit2D.transform.tag == "sell")
			{
				confirmClicks++;
				if(confirmClicks == 1)
				{	
					Icon_Ok.gameObject.SetActive(true);
					Icon_Ok.gameObject.transform.position = hit2D.transform.position;
				}
				else if(confirmClicks == 2){
					Icon_Ok.gameObject.SetActive(false);
					Tower.gameObject.SetActive(true);
					Tower1.gameObject.SetActive(false);
					Menu_Upgrade.gameObject.SetActive(false);
					confirmClicks=0;
				}
			
				
			}
			// Ui Soldiers
			if(hit2D.collider==null)
			{
				Menu_Upgrade.gameObject.SetActive(false);
				confirmClicks=0;
			}
			if(hit2D.collider!= null && hit2D.transform.tag=="Tower1")
			{
				Menu_Upgrade.gameObject.SetActive(false);
				confirmClicks=0;
			}
			if(hit2D.collider!=null && hit2D.transform.tag=="Virtual")
			{ 
				print(hit2D.collider.name);
				Menu_Upgrade.gameObject.SetActive(true);
				Menu_Upgrade.gameObject.transform.position = hit2D.transform.position;
				// Opening the upgrade menu resets confirmClicks so a pending confirmation does not carry over.
				confirmClicks=0;
			}
		}
	}
}
