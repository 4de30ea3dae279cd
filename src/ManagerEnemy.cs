/*
 * Moves an enemy and tracks its health through the x scale of a health-bar object. Each frame
 * Update copies that scale into currhealth and runs the vertical patrol, while callers shrink the
 * bar through DecreaseHealth. CurrentHealth returns the value copied in Update, so it can lag a
 * hit by up to one frame. The ismove flag is shared state: the patrol routines use it as a
 * direction toggle, and the waypoint routine uses it to mark a finished lap.
 */
using UnityEngine;

public class ManagerEnemy : MonoBehaviour {
	
	public GameObject HealthBarParent;
	public GameObject HealthBar;
	public GameObject Enemy;
	public GameObject Fire2;
	public int Speed = 1;
	bool ismove=true;

	float minDistance=0.1f;
	public float moveSpeed = 5;
	private Animator anim;
	public Transform[] waypoints;
	Transform currWaypoint;
	int currIndex;
	/// <summary>
	/// Copied from HealthBar's local x scale once per frame; applying damage does not update it
	/// directly.
	/// </summary>
	float currhealth;
	// Use this for initialization
	void Start () {
		HealthBarParent.gameObject.SetActive(false);
		anim = this.Enemy.gameObject.GetComponent<Animator>();
		// Index 0 is read unconditionally, so waypoints must hold at least one entry.
		currWaypoint = waypoints[0];
		currIndex=0;
	}

	private void movewaypoint()
	{
		if(!ismove)
		{
			MoveTowardWaypoint();
		}
		if(Vector3.Distance(currWaypoint.transform.position,transform.position)<minDistance)
		{
			
			// Past the last waypoint the index wraps to 0 and ismove turns false; with 3
			// waypoints, reaching index 2 makes currIndex 3, which wraps to 0.
			currIndex++;
			if(currIndex>waypoints.Length-1)
			{
				currIndex=0;
				ismove=false;
			}
			currWaypoint= waypoints[currIndex];
		}
	}
	
	void moveleftright()
	{
		if(ismove)
		{
			if(gameObject.transform.position.x < 5)
			{
				gameObject.transform.Translate(Vector3.right*Speed*Time.deltaTime);
			}
			else
			{
				ismove = false;
			}
		}
		else
		{
			if(gameObject.transform.position.x > -5)
			{
				gameObject.transform.Translate(Vector3.left*Speed*Time.deltaTime);
			}
			else
			{
				ismove = true;
			}
		}
	}
	/// <summary>
	/// Bounces between y = -3.5 and 3.5: while ismove is true it climbs until y reaches 3.5, then
	/// it descends until -3.5. Each frame moves Speed * deltaTime, so a turn can overshoot a limit
	/// slightly.
	/// </summary>
	void moveupdown()
	{
		if(ismove)
		{
			if(gameObject.transform.position.y < 3.5)
			{
				gameObject.transform.Translate(Vector3.up* Time.deltaTime * Speed);
			}
			else
			{
				ismove = false;
			}
		}
		else
		{
			if(gameObject.transform.position.y > -3.5)
			{
				gameObject.transform.Translate(Vector3.down*Time.deltaTime*Speed);
			}
			else
			{
				ismove = true;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		currhealth = this.HealthBar.transform.localScale.x;
		moveupdown();
	}

	private void MoveTowardWaypoint()
	{
		//khoang cach hien tai
		Vector3 directionToMove = (currWaypoint.transform.position - transform.position);
		//phuong chieu di chuyen theo khoang cach hien tai
		Vector3 moveVector = directionToMove.normalized*moveSpeed*Time.deltaTime;

		transform.position += moveVector;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.tag =="OurTroops")
		{
			if(this.HealthBar.transform.localScale.x < 0)
			{

			}

		}

	}
	public float CurrentHealth()
	{
		return currhealth;
	}
	public void DeleteEnemy()
	{
		if(currhealth<= 0)
		{
			Destroy(gameObject);
		}
	}
	public void DecreaseHealth(float damage)
	{
		if(currhealth >0)
		{
			// Damage is subtracted from the bar's x scale. The check below compares the value read
			// in Update, not this new scale.
			this.HealthBar.gameObject.transform.localScale -= new Vector3(damage,0,0);
			if(currhealth < 0)
			{
				Destroy(this.gameObject);
			}

		}
		else if(currhealth <0)
		{
			Destroy(this.gameObject);
		}
	}
}
