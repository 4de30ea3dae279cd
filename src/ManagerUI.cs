using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ManagerUI : MonoBehaviour {

	public Image Circle;
	public Button BrownSkull;
	public float Speed;
	public GameObject Enemy;
	public GameObject Wave_Direction;
	private Animator anim_circle;
	
	public GameObject Boom;
	
	public GameObject Virtual;
	Vector3 target;
	bool ismove=false;
	// Use this for initialization
	void Start () {
		anim_circle = Circle.GetComponent<Animator>();
		target = Boom.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// fillAmount is clamped by Unity to 0..1, so this fill stops at full.
		Circle.fillAmount+= Time.deltaTime * Speed;
		if(Input.GetMouseButtonUp(0))
		{
			Vector3 vecRay = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// ScreenToWorldPoint returns the camera's z; the marker belongs on the gameplay plane.
			vecRay.z = 0;
			RaycastHit2D hit2 = Physics2D.Raycast(vecRay,Vector2.zero);
			// Only clicks on ground tagged VirtualLand launch the strike and set its target.
			if(hit2.collider != null && hit2.transform.tag=="VirtualLand")
			{
				target = vecRay;
				// The bomb starts at y = 6 above the clicked x and falls toward the click point.
				Boom.transform.position = new Vector2(vecRay.x,6);
				Boom.SetActive(true);
				ismove = true;
				Virtual.SetActive(true);
				Virtual.transform.position = target;
			}
		}
		if(ismove)
		{
			Boom.transform.position = Vector2.MoveTowards(Boom.transform.position,target,Speed* Time.deltaTime);
		}
		
	}
	
	IEnumerator ActiveCircle()
	{
		// After 5 seconds the wave controls return and the circle restarts from 0.2 rather than
		// empty.
		yield return new WaitForSeconds(5);
		Wave_Direction.SetActive(true);
		BrownSkull.gameObject.SetActive(true);
		Circle.fillAmount = 0.2f;
		
	}
	
	public void ActiveEnemy()
	{

		HideWaveControls();
		StartCoroutine(ActiveCircle());

	}
	void HideWaveControls()
	{
		Wave_Direction.SetActive(false);
		BrownSkull.gameObject.SetActive(false);
		Circle.fillAmount = 0;
	}
	
	void CreateEnemy()
	{
		Instantiate(Enemy,transform.position,transform.rotation);
	}
}
