/*
 * Drives a jeep enemy along a waypoint route and halts it to shoot units in range, with its health
 * held as the x scale of a bar object. Each Update heals it, reads its health from the bar, sets
 * its speed from the freeze and ice-shot states, moves it unless halted, shoots the first queued
 * target, resumes travel once both target lists are empty, and handles death. AddDesant and
 * AddHero queue targets, and the trigger callbacks prune them, track nearby doctors and toggle the
 * ice-shot flag. The flags ismove, activeMove and isFire are shared by all of these paths, and
 * saveanim restores the travel animation after combat.
 */
using UnityEngine;
using System.Collections.Generic;

public class JeepMoveWayPoint : MonoBehaviour {
	public Transform[] wayPoints;
	private Transform currentWayPoint;
	private int currentIndex;

	public float Speed;
	public float Speed1;
	public float Speed2;	
	public float miDistance;

	private Animator anim;
	public bool ismove = false;
	public bool activeMove;
	public bool isFire;
	public bool isDead;

	public GameObject Healing;
	public GameObject HealbarParent;
	public GameObject Healbar;
	public GameObject JeepEnemy;
	public GameObject Ice_Block;
	public GameObject virtualBoombice;
	/// <summary>
	/// Copied from Healbar's x scale every frame, so it lags any change made later in the same
	/// frame.
	/// </summary>
	private float currentHealth;
	private float angleWithDesant;
	public float damageDesant;
	public float damageHero;

	public int Values;
	private List<GameObject> listDesantOfJeep;
	private List<GameObject> listHero;
	private List<GameObject> _listDoctor;
	private VirtualBoomBice bb;

	private int gold;
	private AudioSource[] audio_jeep;
	private int numberSoldier;
	private Vector3 dirToDesant;
	/// <summary>
	/// Travel direction code set at each waypoint: 1 right, 2 left, 3 up, 4 down. At 0, before the
	/// first waypoint, no restore branch matches.
	/// </summary>
	private int saveanim;
	public bool _increasedHealth;
	/// <summary>
	/// Counts frames spent at zero health, so the death sound, the soldier count and the gold
	/// reward run only on the first of them.
	/// </summary>
	private int dieukiengiamquan;
	public float _tangmau;
	
	public Vector3 dir ;
	public float angle ;

	private bool isShootIce;
	
	void Start () {
		InitializationValues ();
	}

	private void InitializationValues () {
		HealbarParent.SetActive (false);
		currentWayPoint = wayPoints [0];
		currentIndex = 0; 
		anim = JeepEnemy.GetComponent<Animator> ();
		_tangmau = 0.0008f;
		listDesantOfJeep = new List<GameObject> ();
		listHero = new List<GameObject> ();
		_listDoctor = new List<GameObject> ();
		bb =	virtualBoombice.GetComponent<VirtualBoomBice> ();
		
		audio_jeep = gameObject.GetComponents<AudioSource>();
		
		isFire = true;
		
	}
	/// <summary>
	/// The order matters: healing before SetCurrentHealth lets this frame's healing count, and
	/// DeleteJeep then sees the fresh value.
	/// </summary>
	void Update () {
		if (_increasedHealth) {
			IncreasedHealth (_tangmau);
		}
		

		
		SetCurrentHealth ();

		CheckSpeed (bb);
		
		// activeMove true skips all route handling, including the waypoint arrival check. ismove
		// only stops the stepping.
		if (!activeMove) {
			MoveWayPoint ();
		}
		// isFire false means shooting is enabled. FireDesant and FireDesantHero each act only on
		// the first entry of their list.
		if (!isFire) {
			FireDesant ();
			FireDesantHero ();
		}


		
		// When the last target is gone, resume the path and restore the last travel-direction
		// animation, once, so a jeep stopped at its route's end stays there.
		if (listHero.Count <= 0 && listDesantOfJeep.Count <= 0 && !isFire) {

			activeMove = false;
			ismove = false;
			isFire = true;
			if (saveanim == 1) {	
				SetAnimRight ();
			}

			if (saveanim == 2) {

				SetAnimLeft ();
			}
			if (saveanim == 3) {
				SetAnimUp ();
			}
			if (saveanim == 4) {
				SetAnimDown ();
			}
			
		}
		if (!isDead) {
			DeleteJeep ();
		}

		StopBloodHealth ();
		
		
	}




	/// <summary>
	/// Only the first registered doctor is checked. Once its health hits zero, healing and its
	/// effect are switched off.
	/// </summary>
	private void StopBloodHealth () {
		if (_listDoctor.Count > 0) {
				GameObject _doctor = _listDoctor[0].gameObject;
				if (_doctor != null && _doctor.gameObject.tag == "doctor") {
					DoctorEnemy doctor = _doctor.GetComponent<DoctorEnemy>();
					if (doctor.CurrentHealth() <= 0) {
						Healing.SetActive(false);
					 	_increasedHealth = false;
				}
			}
		}	
	}

	public void IncreasedHealth (float health ) {

	
		// The check runs before the add, so the last step can pass 1 by less than one increment.
		// At 0.0008 per frame, going from 0.5 to full takes about 625 frames.
		if (Healbar.transform.localScale.x >= 1) {
			health = 0;
			_increasedHealth = false;
			Healing.SetActive(false);
		}
		else {
			
				Healbar.transform.localScale += new Vector3 (health, 0, 0);
				Healing.SetActive(true);
		
		}

	}

	private void SetCurrentHealth () {
		currentHealth = Healbar.transform.localScale.x;
	}
	/// <summary>
	/// A frozen state on the given VirtualBoomBice stops the jeep and shows the ice block.
	/// Otherwise the speed is Speed1 while inside an ice-shot trigger, or Speed2 when not.
	/// </summary>
	private void CheckSpeed (VirtualBoomBice bb) {
		if (bb.ismove) {
			Ice_Block.SetActive(true);
			Speed = 0;
			
		}else {
			Ice_Block.SetActive(false);
			if (isShootIce) {
				Speed = Speed1;
			}
			else {
				Speed = Speed2;
			}

		}
	}
	private void FireDesant () {
		if (listDesantOfJeep.Count > 0) {

			GameObject desant = listDesantOfJeep[0].gameObject;


			// Any queued target halts the stepping, even one that fails the tag check below.
			ismove = true;

			if (desant.gameObject != null && desant.gameObject.tag == "Desant" ) {
				if (!audio_jeep[0].isPlaying) {
					audio_jeep[0].PlayScheduled(2);
				}
				// The vector points from the target to the jeep. Atan2 gives radians, and 57.29578
				// converts them to degrees for SetAnimFollowAngle.
				dirToDesant = gameObject.transform.position - desant.transform.position;
				angleWithDesant =  Mathf.Atan2(dirToDesant.y,dirToDesant.x) *57.29578F;
				
				SetAnimFollowAngle(angleWithDesant);


				DesantParent4 desantP = desant.GetComponent<DesantParent4>();
				
				// Dead targets are not dequeued here. OnTriggerStay2D and OnTriggerExit2D remove
				// them, and until then the jeep keeps facing the first one.
				if (desantP.CurrentHealth() > 0) {
					desantP.DecreasedHealth(damageDesant);
					activeMove = true;
				}
			}
		}
	}
	private void FireDesantHero () {
		if (listHero.Count > 0) {
		
				GameObject hero = listHero [0].gameObject;
			if (hero.gameObject != null && hero.gameObject.tag == "herodesant") {
				if (!audio_jeep[0].isPlaying) {
					audio_jeep[0].PlayScheduled(2);
				}
				dirToDesant = gameObject.transform.position - hero.transform.position;
				angleWithDesant = Mathf.Atan2 (dirToDesant.y, dirToDesant.x) * 57.29578F;

				SetAnimFollowAngle (angleWithDesant);
				
				HeroDesantParent desanthero = hero.GetComponent<HeroDesantParent> ();
					if (desanthero.CurrentHealth () > 0) {
						desanthero.HealthBarParent.SetActive (true);
						desanthero.DecreasedHealBarHero (damageHero);
					}else {
						// When the hero dies, the jeep clears its combat flags, shoots no more,
						// and drops the hero, so the next hero in the list becomes the target.
						ismove = false;
						activeMove = false;
						isFire = true;
						isDead = false;
						desanthero.isFire = true;
						desanthero.HealthBarParent.SetActive (false);
						listHero.Remove (hero);
				}
			}
		}
	}

	/// <summary>
	/// Debug helper that maps keys A, S, W, Z, E and R to the four travel animations and the two
	/// firing animations.
	/// </summary>
	private void TestAnimJeep () {
		if (Input.GetKeyDown (KeyCode.A)) {
			print ("a");	
			SetAnimLeft();
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			print ("s");
			SetAnimRight ();
		}
		if (Input.GetKeyDown (KeyCode.W)) {
			print ("w");
			SetAnimUp ();
		}
		if (Input.GetKeyDown (KeyCode.Z)) {
			print ("z");
			SetAnimDown ();
		}
		if (Input.GetKeyDown (KeyCode.E)) {
			print ("e");
			SetAnimFireRight();
		}
		if (Input.GetKeyDown (KeyCode.R)) {
			print ("r");
						
			SetAnimFireLeft();
		}


	}

	public float CurrentHealth () { return currentHealth; }

	public void DeleteJeep () {
	
		// Every frame at zero health runs this block. The scale is forced to 0, movement stops,
		// and the object is destroyed after a one-second delay while the death animation plays.
		if (currentHealth <= 0) {
			dieukiengiamquan++;
	
			if (dieukiengiamquan == 1) {
				if (!audio_jeep[1].isPlaying) {
					audio_jeep[1].PlayScheduled(2);
				}
				
				// Decrements the stored soldier count. Gold is added only if a gold key already
				// exists.
				numberSoldier = PlayerPrefs.GetInt ("number");
				numberSoldier = numberSoldier - 1;
				PlayerPrefs.SetInt ("number", numberSoldier);
				
				print (numberSoldier);
				
				if (PlayerPrefs.HasKey ("gold")) {
					gold = PlayerPrefs.GetInt ("gold");
					gold = gold + Values;
					PlayerPrefs.SetInt ("gold", gold);
				} else {
					print ("null");
				}
			}
			
			
			
			
			Healbar.transform.localScale = new Vector3 (0, 0, 0);
			ismove = true;
			activeMove = true;
			HealbarParent.SetActive (false);
			SetAnimDead ();
			Destroy (gameObject,1f);
		}
	}

	public void AddDesant (DesantParent4 desant) {
		listDesantOfJeep.Add (desant.gameObject);
	}

	public void AddHero (HeroDesantParent hero) {
		listHero.Add (hero.gameObject);
	}

	/// <summary>
	/// Damage applies only while health was positive at the last read, so the scale can drop below
	/// zero. DeleteJeep treats that as death.
	/// </summary>
	public void DecreaseHealth (float damage) {
		if (currentHealth > 0) {
			Healbar.transform.localScale -= new Vector3 (damage, 0, 0);
		}
	}

	private void MoveWayPoint () { 
		if (!ismove) {
			EnemyMoveToward();
		}		
		
		// Distance is measured in 3D, but movement ignores z, so a waypoint at a different z may
		// be counted as reached late or never.
		if (Vector3.Distance (currentWayPoint.position, transform.position) < miDistance) {
			ChangeDirection();
			currentIndex++;

			// Past the last waypoint, the index wraps to 0 and stepping stops. The jeep then stays
			// at the route's end, aimed back at the first waypoint.
			if (currentIndex > wayPoints.Length - 1) {
				currentIndex = 0;
				ismove = true;
			}

			currentWayPoint = wayPoints[currentIndex];	
		}
	}

	/// <summary>
	/// Uses the index before it is advanced, so it looks at the segment from the reached waypoint
	/// to the next one. The last waypoint has none, and nothing changes.
	/// </summary>
	private void ChangeDirection () {
		if (currentIndex < wayPoints.Length - 1) {
			Vector3 va = wayPoints[currentIndex].position;
			Vector3 vb = wayPoints[currentIndex + 1].position;
			
			// The larger axis wins, and ties go to vertical. From (0,0) to (2,1), |2| > |1| and x
			// grows, so the jeep faces right and saveanim becomes 1.
			if (Mathf.Abs (vb.x - va.x) > Mathf.Abs (vb.y - va.y)) {
				if ( vb.x > va.x ) {
					SetAnimRight();
					saveanim = 1;
				}
				else {
					SetAnimLeft();
					saveanim = 2;
				}
			} else {
				if ( vb.y > va.y ) {
					SetAnimUp();
					saveanim = 3;
				}
				else {
					SetAnimDown();
					saveanim = 4;
				}
			}
		}
	}

	public void EnemyMoveToward () {
		// This local shadows the public dir field, which is left untouched.
		Vector3 dir = currentWayPoint.transform.position - transform.position;
		dir.z = 0;

		// Moves Speed units per second along the flattened direction. With Speed 0, set while
		// frozen, the jeep stays in place.
		Vector3 moveDir = dir.normalized * Time.deltaTime * Speed;
		moveDir.z = 0;
		
		
		transform.position += moveDir;
	}
	private void SetAnimDown () {
		anim.SetBool ("jeepup",false);
		anim.SetBool ("jeepleft",false);
		anim.SetBool ("jeepright",false);
		anim.SetBool ("jeepdown",true);
		anim.SetBool ("jeepfireleft",false);
		anim.SetBool ("jeepfireright",false);
		anim.SetBool ("jeepdead",false);

	
	}
	private void SetAnimUp () {
		
		anim.SetBool ("jeepup",true);
		anim.SetBool ("jeepleft",false);
		anim.SetBool ("jeepright",false);
		anim.SetBool ("jeepdown",false);
		anim.SetBool ("jeepfireleft",false);
		anim.SetBool ("jeepfireright",false);
		anim.SetBool ("jeepdead",false);

	
	}
	private void SetAnimLeft () {
	
		anim.SetBool ("jeepup",false);
		anim.SetBool ("jeepleft",true);
		anim.SetBool ("jeepright",false);
		anim.SetBool ("jeepdown",false);
		anim.SetBool ("jeepfireleft",false);
		anim.SetBool ("jeepfireright",false);
		anim.SetBool ("jeepdead",false);

		
	}
	private void SetAnimRight () {
		
		anim.SetBool ("jeepup",false);
		anim.SetBool ("jeepleft",false);
		anim.SetBool ("jeepright",true);
		anim.SetBool ("jeepdown",false);
		anim.SetBool ("jeepfireleft",false);
		anim.SetBool ("jeepdead",false);
		anim.SetBool ("jeepfireright",false);

		
	}

	private void SetAnimFireRight () {
		anim.SetBool ("jeepup",false);
		anim.SetBool ("jeepleft",false);
		anim.SetBool ("jeepright",false);
		anim.SetBool ("jeepdown",false);
		anim.SetBool ("jeepdead",false);
		anim.SetBool ("jeepfireleft",false);
		anim.SetBool ("jeepfireright",true);
	}

	private void SetAnimFireLeft () {
		anim.SetBool ("jeepup",false);
		anim.SetBool ("jeepleft",false);
		anim.SetBool ("jeepright",false);
		anim.SetBool ("jeepdown",false);
		anim.SetBool ("jeepfireleft",true);
		anim.SetBool ("jeepfireright",false);
		anim.SetBool ("jeepdead",false);
		
	}

	private void SetAnimDead () {
		anim.SetBool ("jeepup",false);
		anim.SetBool ("jeepleft",false);
		anim.SetBool ("jeepright",false);
		anim.SetBool ("jeepdown",false);
		anim.SetBool ("jeepfireleft",false);
		anim.SetBool ("jeepfireright",false);
		anim.SetBool ("jeepdead",true);
		

	}
	/// <summary>
	/// Any of these ten tags sets the flag that selects Speed1 in CheckSpeed.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {


		if (other.gameObject.tag == "ShotIce1") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "ShotIce2") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "ShotIce3") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "ShotIce4") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "ShotIce5") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "ShotIce6") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "shootice7") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "shootice8") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "ShotIce9") {
			isShootIce = true;
		}
		if (other.gameObject.tag == "ShotIce10") {
			isShootIce = true;
		}
	}

	/// <summary>
	/// Each call nudges the bar 0.12 units along x, so repeated calls add up. Angles of exactly 0,
	/// ±90 or 180 match no branch.
	/// </summary>
	private void SetPositionHealthBarParent(float angle) {
		if (angle > 90 && angle < 180) {
			HealbarParent.transform.position = new Vector3 (HealbarParent.transform.position.x - 0.12f, HealbarParent.transform.position.y); 
		}
		if (angle < 90 && angle > 0) {
			HealbarParent.transform.position = new Vector3 (HealbarParent.transform.position.x + 0.12f, HealbarParent.transform.position.y); 
		}
		if (angle < -90 && angle > -180) {
			HealbarParent.transform.position = new Vector3 (HealbarParent.transform.position.x - 0.12f, HealbarParent.transform.position.y); 
		}
		if (angle < 0 && angle > -90) {
			
			HealbarParent.transform.position = new Vector3 (HealbarParent.transform.position.x + 0.12f, HealbarParent.transform.position.y); 
		}
		
	}
	
	/// <summary>
	/// The angle is measured from the target toward the jeep. For a jeep at (0,0) and a target at
	/// (3,1), atan2(-1,-3) is about -161.6°, so it fires right. Exact multiples of 90 leave the
	/// animation unchanged.
	/// </summary>
	public void SetAnimFollowAngle (float angle) {
		if (angle > 90 && angle < 180) {
			SetAnimFireRight ();
		}
		if (angle < 90 && angle > 0) {
			SetAnimFireLeft ();
		}
		if (angle < -90 && angle > -180) {
			SetAnimFireRight ();
		}
		if (angle < 0 && angle > -90) {
			SetAnimFireLeft ();
		}

	}
	 /// <summary>
	 /// Leaving any one ice-shot trigger clears the flag, even if the jeep is still inside another
	 /// one.
	 /// </summary>
	 void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.tag == "Desant") {
			listDesantOfJeep.Remove (other.gameObject);
		}


		// A hero leaving range resumes travel at once and restores the saved direction animation.
		if (other.gameObject.tag == "herodesant") {
			ismove = false;
			activeMove = false;
			listHero.Remove (other.gameObject);
			if (saveanim == 1) {	
				SetAnimRight ();
			}
			
			if (saveanim == 2) {
				
				SetAnimLeft ();
			}
			if (saveanim == 3) {
				SetAnimUp ();
			}
			if (saveanim == 4) {
				SetAnimDown ();
			}
		}
		
		if (other.gameObject.tag == "doctor") {
			Healing.SetActive(false);
			_listDoctor.Remove (other.gameObject);
		}

		if (other.gameObject.tag == "ShotIce1") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce2") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce3") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce4") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce5") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce6") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "shootice7") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "shootice8") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce9") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce10") {
			isShootIce = false;
		}
	}
	void OnTriggerStay2D (Collider2D other) {
		
		// Drops a dead desant so the next one in the list becomes the target, and restores the
		// travel animation.
		if (other.gameObject.tag == "Desant") {
			DesantParent4 desant = other.GetComponent<DesantParent4>();
			
			
			if (desant.CurrentHealth() <= 0) {
				listDesantOfJeep.Remove (other.gameObject);
				if (saveanim == 1) {	
					SetAnimRight ();
				}
				
				if (saveanim == 2) {
					
					SetAnimLeft ();
				}
				if (saveanim == 3) {
					SetAnimUp ();
				}
				if (saveanim == 4) {
					SetAnimDown ();
				}
			}
		}


		if (other.gameObject.tag == "herodesant") {
			HeroDesantParent hero = other.GetComponent<HeroDesantParent>();
			
			
			if (hero.CurrentHealth() <= 0) {
				hero.isFire = true;
				hero.isDead = false;
				listHero.Remove (other.gameObject);
				if (saveanim == 1) {	
					SetAnimRight ();
				}
				
				if (saveanim == 2) {
					
					SetAnimLeft ();
				}
				if (saveanim == 3) {
					SetAnimUp ();
				}
				if (saveanim == 4) {
					SetAnimDown ();
				}
			}

			// A dead jeep touching a hero stops route handling and firing.
			if (currentHealth <= 0) {
				activeMove = true;
				isFire = true;
			}
		}
		
		if (other.gameObject.tag == "doctor") {
			// The check stops duplicates, since this runs on every stay callback.
			if (!_listDoctor.Contains (other.gameObject)) {
				_listDoctor.Add (other.gameObject);
			}
			DoctorEnemy doctor = other.GetComponent<DoctorEnemy>();
			
			
			if (doctor.CurrentHealth() <= 0) {
			 	_increasedHealth = false;
				Healing.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Drops every queued desant at once and resumes travel. The hero list is left as it is.
	/// </summary>
	public void CancleAttackDesant () {
		ismove = false;
		activeMove = false;
		listDesantOfJeep.Clear ();
		if (saveanim == 1) {	
			SetAnimRight ();
		}
		
		if (saveanim == 2) {
			
			SetAnimLeft ();
		}
		if (saveanim == 3) {
			SetAnimUp ();
		}
		if (saveanim == 4) {
			SetAnimDown ();
		}
	}
}
