/*
 * Moves a helicopter along its waypoints at a fixed speed, turning its animator to face each leg,
 * and stops at the last waypoint. Health is the x scale of the health bar fill: DecreaseHealth
 * shrinks it and Update reads it back each frame. At zero or below, the helicopter plays its death
 * sound and gives the reward once, stops moving, and is recycled after a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Helicopter : MonoBehaviour {
	
	public Transform[] wayPoints; // contains all the waypoints in current level

	
	Transform currentWayPoint; 
	
	
	int currentIndex;
	
	
	public float Speed;
	
	
	public float miDistance;
	
	
	
	Animator _anim;
	
		
	public GameObject HealbarParent;
	
	public GameObject FillHealbar;
	
	public GameObject Helicopterr;
	
	public GameObject Helicopter_Shadow;
	
	public bool activeMove;
	
	/// <summary>
	/// Set after the last waypoint is reached, which stops further steps.
	/// </summary>
	public bool ismove;
	
	/// <summary>
	/// Last facing chosen by ChangeDirection: 1 right, 2 left, 3 up, 4 down.
	/// </summary>
	public int saveanim;
	
	float currentHealth;
	
	private AudioSource[] _audio;
	
	/// <summary>
	/// Counts frames spent with no health, so the reward block runs only on the first.
	/// </summary>
	private int dieukiengiamquan;
    
    private int numberSoldier;
    
    private int gold;
	// Use this for initialization
	void Start () {
		
		Initialization ();
	}
	
	
	void Initialization(){
		
		HealbarParent.SetActive (false);
		
		currentWayPoint =  wayPoints [0];
		
		currentIndex = 0;
		
		_anim = Helicopterr.GetComponent <Animator> ();
		
		// Needs at least two AudioSource components: index 1 loops while flying, and index 0 plays
		// on death.
		_audio = GetComponents<AudioSource>();
		
		_audio[1].Play();
		
		_audio[1].loop = true;
		
		dieukiengiamquan = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Health is read before DestroyHelicopter so the death check sees this frame's bar width.
		SetCurrentHealth ();
		
		DestroyHelicopter ();
		
		if (!activeMove) {
			
			HelicopterMoveWayPoint ();
		}
	}
	
	void DestroyHelicopter(){
	
		if (currentHealth <= 0) {
		
			dieukiengiamquan++;
			
			if(dieukiengiamquan == 1){
			
				if (!_audio [0].isPlaying) {
 
					_audio[1].Stop();
				
					_audio[0].Play();
			 
				}
				
				// Lowers the stored "number" by one, and adds 10 to "gold" only if that key
				// already exists.
				numberSoldier = PlayerPrefs.GetInt("number");
            	
            	numberSoldier = numberSoldier - 1;
            	
            	PlayerPrefs.SetInt("number",numberSoldier);
            	
            	print (numberSoldier);
            	
            	if (PlayerPrefs.HasKey("gold"))
            	{
                	gold = PlayerPrefs.GetInt("gold");
   
                	gold = gold + 10;
            
                	PlayerPrefs.SetInt("gold",gold);
            	}
			}
			
			Helicopter_Shadow.SetActive(false);
			
			activeMove = true;
			
			HealbarParent.SetActive(false);
		
			SetAnimDead();
			
			StartCoroutine(DeleteHelicopter());
		
		}
	}
	
	IEnumerator DeleteHelicopter(){
		
		yield return new WaitForSeconds(1f);
		
		gameObject.Recycle();
	}
	
	void SetCurrentHealth(){
		
		currentHealth = FillHealbar.transform.localScale.x;
	}
	
	public void DecreaseHealth(float damage){
				
		// Checks the health cached at the last Update, so a hit can push the scale below zero: 0.1
		// minus 0.2 gives -0.1, and the next Update triggers death.
		if (currentHealth > 0) {
			
			FillHealbar.transform.localScale -= new Vector3 (damage, 0, 0);
		}
	}
	
	
	public float CurrentHealth(){
		
		return currentHealth;
	}
	
	
	void HelicopterMoveWayPoint(){
		
		if (!ismove) {
			
			HelicopterMoveToward ();
		}
		
		// With three waypoints, reaching index 2 moves currentIndex to 3, which wraps to 0 and
		// sets ismove, so the helicopter stays at the last waypoint.
		if (Vector3.Distance (currentWayPoint.position, transform.position) < miDistance) {
			
			ChangeDirection ();
			
			
			currentIndex++;
			
			if (currentIndex > wayPoints.Length - 1) {
				
				currentIndex = 0;
				
				ismove = true;
			}
			
			currentWayPoint = wayPoints [currentIndex];
		}
	}
	
	
	void ChangeDirection(){

		// The last waypoint has no following leg, so the facing stays unchanged there.
		if (currentIndex < wayPoints.Length - 1) {
			
			Vector3 pointone = wayPoints[currentIndex].position;
			
			Vector3 pointtwo = wayPoints[currentIndex + 1].position;
			
			// The larger axis of the next leg picks the pose: from (0,0) to (3,1) x dominates and
			// rises, so right. Equal spans take the vertical branch.
			if(Mathf.Abs(pointtwo.x - pointone.x) > Mathf.Abs(pointtwo.y - pointone.y)){

				if(pointtwo.x > pointone.x){
					
					SetAnimRight();
					
					saveanim = 1;
				}
				else{
					
					SetAnimLeft();
					
					saveanim = 2;
				}
			}
			
			else{
				
				if(pointtwo.y > pointone.y){
					
					SetAnimUp();
					
					saveanim = 3;
				}
				
				else{
					
					SetAnimDown();
					
					saveanim = 4;
				}
			}
			
		}
	}

	
	void HelicopterMoveToward(){
		
		Vector3 direction = currentWayPoint.transform.position - transform.position;
		
		// Zeroing z keeps motion in the plane, and normalizing makes the speed Speed units per
		// second at any distance.
		direction.z = 0;
		
		Vector3 step = direction.normalized * Time.deltaTime * Speed;
		
		step.z = 0;
		
		transform.position +=  step;
	}
	
	void TestAnimJeep(){
	
		if(Input.GetKeyDown(KeyCode.A)){
		
			print("a");
			
			SetAnimLeft();
		}
		
		if(Input.GetKeyDown(KeyCode.S)){
		
			print("s");
			
			SetAnimRight();
		}
		
		if(Input.GetKeyDown(KeyCode.W)){
		
			print ("w");
			
			SetAnimUp();
		}
		
		if(Input.GetKeyDown(KeyCode.Z)){
		
			print("z");
			
			SetAnimDown();
		}


		if(Input.GetKeyDown(KeyCode.O)){
			
			SetAnimDead();
		}
	}
	
	
	void SetAnimDown(){
		
		_anim.SetBool ("jeepup",false);
		_anim.SetBool ("jeepleft",false);
		_anim.SetBool ("jeepright",false);
		_anim.SetBool ("jeepdown",true);
		_anim.SetBool ("jeepdead",false);
	}
	
	void SetAnimUp(){
		
		_anim.SetBool ("jeepup",true);
		_anim.SetBool ("jeepleft",false);
		_anim.SetBool ("jeepright",false);
		_anim.SetBool ("jeepdown",false);
		_anim.SetBool ("jeepdead",false);
	}
	
	void SetAnimLeft(){
		
		_anim.SetBool ("jeepup",false);
		_anim.SetBool ("jeepleft",true);
		_anim.SetBool ("jeepright",false);
		_anim.SetBool ("jeepdown",false);
		_anim.SetBool ("jeepdead",false);
	}
	
	void SetAnimRight(){
		
		_anim.SetBool ("jeepup",false);
		_anim.SetBool ("jeepleft",false);
		_anim.SetBool ("jeepright",true);
		_anim.SetBool ("jeepdown",false);
		_anim.SetBool ("jeepdead",false);
	}
	
	void SetAnimDead(){
		
		_anim.SetBool ("jeepup",false);
		_anim.SetBool ("jeepleft",false);
		_anim.SetBool ("jeepright",false);
		_anim.SetBool ("jeepdown",false);
		_anim.SetBool ("jeepdead",true);
	}

}
