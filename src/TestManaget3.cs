/*
 * Lets the player charge, arm and place a rocket strike. The Button_Rocket image fills over time,
 * a full fill arms the strike, and a later tap on a VirtualRocket-tagged collider launches it.
 * Update advances the fill and counts mouse releases in click2. Three coroutines handle the
 * delayed show, the delayed hide and the counter reset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TestManaget3 : MonoBehaviour {
	public Button Button_Rocket,Button_Rocket_Enable;
	private Image Image_Rocket;
	public float Speed;
	/// <summary>
	/// click2 counts releases, and only the second one triggers the tap handling. While its
	/// 2.5-second reset is pending, it climbs past 2, so further taps are ignored.
	/// </summary>
	int click,click2;

	public GameObject VirtualLand;
	public GameObject VirtualPlane;
	public GameObject Virtual;

	Vector3 point;

	public GameObject Rocket;
	// Use this for initialization
	void Start () {
		Image_Rocket = Button_Rocket.GetComponent<Image>();
		click = 0;
		click2 = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Unity clamps fillAmount to 0..1. With Speed 0.2 it reaches exactly 1 after 5 seconds,
		// which the equality check in CickButtonRocket needs.
		Image_Rocket.fillAmount += Time.deltaTime *Speed;

		if(Input.GetMouseButtonUp(0)){
			click2++;
			if(click2 == 2){
				point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				var tapPoint = point;

	    	PlayerPrefs.SetFloat("x",point.x);
	    	PlayerPrefs.SetFloat("y",point.y);
	    	PlayerPrefs.SetFloat("z",0f);


				// A zero direction turns this into a point test for the 2D collider under the tap.
				RaycastHit2D hit = Physics2D.Raycast(point,Vector3.zero);
				point = new Vector3(point.x,6f,-6.5f);
				if(hit.collider != null && hit.transform.tag =="VirtualRocket"){
					
					Instantiate(Rocket,point,Rocket.transform.rotation);
					StartCoroutine(ActiveVirtual());
					Virtual.transform.position = new Vector3(tapPoint.x,tapPoint.y-0.8f,-6.5f);
					StartCoroutine(ActiveVirtualLand());
					Image_Rocket.fillAmount = 0f;
					Button_Rocket_Enable.gameObject.SetActive(false);
					Button_Rocket.gameObject.SetActive(true);
					VirtualPlane.SetActive(true);
					VirtualPlane virtualPlane = VirtualPlane.GetComponent<VirtualPlane>();
					virtualPlane.ismove = false;
					StartCoroutine(SetClick2());
				}
				else{
					// A miss sets the counter back to 1, so the next release is tested again.
					click2 = 1;
				}

			}
		}
		
	}
	IEnumerator ActiveVirtual(){
		yield return new WaitForSeconds(1f);
		Virtual.SetActive(true);
	}
	IEnumerator ActiveVirtualLand(){
		yield return new WaitForSeconds(3);
		VirtualLand.SetActive(false);
	}
	IEnumerator SetClick2(){
		yield return new WaitForSeconds(2.5f);
		click2 = 0;
	}
	public void CickButtonRocket(){
		if(Image_Rocket.fillAmount ==1f){
			Button_Rocket.gameObject.SetActive(false);
			Button_Rocket_Enable.gameObject.SetActive(true);
			VirtualLand.SetActive(true);
		}
	}
	IEnumerator DisableVirtualLand(){
		yield return new WaitForSeconds(2f);
		VirtualLand.SetActive(false);
	}

		public void ClickButtonRocketEnable(){
		click++;
		if(click == 1){
			Button_Rocket.gameObject.SetActive(true);
			Button_Rocket_Enable.gameObject.SetActive(false);
			click = 0;
			VirtualLand.SetActive(false);
			

		}
	}
}
