/*
 * Drives one enemy soldier in a 2D Unity scene: each frame it walks a waypoint path, reacts to
 * bomb freeze, ice and fire effects, shoots the first listed Desant or herodesant target, and dies
 * when its health bar empties. Health is not a stored number but the x scale of FillHealthBar,
 * read into currentHealth each frame; damage and healing both change that scale. Targets enter the
 * lists through AddDesant and AddHero and leave them through trigger exits, target deaths or
 * CancelAttack. The facing chosen at each waypoint is kept in saveanim so the walking animation
 * can be restored after a fight. On death it lowers the shared "number" count and, when a "gold"
 * key exists, adds 7 gold in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class Soldier2Parent : MonoBehaviour {

	public Transform[] wayPoints;
	private Transform currentWayPoint;
	public float minDistance;
	/// <summary>
	/// CheckSpeed rewrites Speed every frame (0, 0.7 or 0.9), so a value set from outside lasts
	/// only until the next Update.
	/// </summary>
	[HideInInspector] public float Speed;
	private int currentIndex;
	public bool activeMove;
	public bool ismove;
	public bool isFire;
	public bool isDead;
	private bool isShotIce;
	public GameObject Healing;                                      
	public GameObject Soldier2;
	public GameObject HealthBarParent;
	public GameObject FillHealthBar;
	public GameObject Fire_Block; 
	public GameObject Ice_Block;
	public GameObject virtualBoombice;
	VirtualBoomBice bb;
	private Animator anim_soldier2;
	/// <summary>
	/// Start replaces this list with an empty one, so entries assigned in the Inspector are
	/// dropped.
	/// </summary>
	[SerializeField] private List <GameObject> listDesantOfSoldier2;
	List<GameObject> listHero;
	List<GameObject> _listDoctor;
	private float currentHealth;
	public float damageDesant;
	private float angleWithDesant;
	[SerializeField] public float damageIce; 
	public float damageHero;
	private Vector3 dirToDesant;
	private AudioSource[] audio_dead;
	public bool _increasedHealth;
	private int numberSoldier;
	private int gold;
	/// <summary>
	/// Facing chosen by ChangeDirection: 1 right, 2 left, 3 down, 4 up; it stays 0 until a waypoint
	/// that has a next point is reached.
	/// </summary>
	private int saveanim;
	/// <summary>
	/// Counts Update frames spent at zero health, so the death rewards run only on the first such
	/// frame while the object waits out its delayed Destroy.
	/// </summary>
	private int dieukiengiamquan;
	/// <summary>
	/// Health added per frame while healing; from a half bar (0.5), the bar reaches 1 after 1000
	/// frames.
	/// </summary>
	private float _tangmau;
	void Start () {
		// Must run first, because it fills the lists and bb that every Update reads.
		InitializationValues ();
		dieukiengiamquan = 0;
		isFire = true;
		_tangmau = 0.0005f;
	}

	
	/// <summary>
	/// Per-frame order: a doctor's healing is applied first, then health is read from the bar, so
	/// the later death check sees this frame's value. Speed is set next, then the movement uses it.
	/// </summary>
	void Update () {
		if (_increasedHealth) {
			IncreasedHealth (_tangmau);
		}
		// Fire_Block is hidden 4.5 seconds after the first frame in which Update sees it active;
		// each later frame in which it is still active starts another such wait.
		if (Fire_Block.activeInHierarchy) {
				StartCoroutine (DisiableFireBlock ());
		}
		SetCurrentHealth ();
		CheckSpeed (bb);
		if (!activeMove) {
			Soldier2MoveWayPoint ();
		}

		// isFire false marks attack mode. Both fire methods run, each hitting the first entry of
		// its own list, so a Desant and a hero can take damage in the same frame.
		if (!isFire) {
			FireDesant ();
			FireDesantHero ();
		}
		// When the last target is gone, the soldier goes back to walking, once, and the facing
		// saved in saveanim is restored. A saveanim of 0 leaves the current animation unchanged.
		if (listHero.Count <= 0 && listDesantOfSoldier2.Count <= 0 && !isFire) {
			activeMove = false;
			ismove = false;
			isFire = true;
			if (saveanim == 1) {
				SetAnimSoldier2Right ();
			}
			if (saveanim == 2) {
				SetAnimSoldier2Left ();
			}
			if (saveanim == 3) {
				SetAnimSoldier2Down ();
			}
			if (saveanim == 4) {
				SetAnimSoldier2Up ();
			}
		}
		// Death is checked only while isDead is false; OnTriggerStay2D sets it back to false.
		if (!isDead) {
			DeleteSoldier2 ();
		}
		StopBloodHealth ();
	}

	void StopBloodHealth(){
		// Only the first listed doctor is checked; once its health reaches zero, healing stops and
		// the Healing effect is hidden.
		if (_listDoctor.Count > 0) {
			GameObject obj = _listDoctor [0].gameObject;
			if (obj != null) {
				if (obj.gameObject.tag == "doctor") {
					DoctorEnemy d = obj.GetComponent<DoctorEnemy> ();
					if (d.CurrentHealth () <= 0) {
						Healing.SetActive (false);
						_increasedHealth = false;
					}
				}
			}
		}
	}

	IEnumerator DisiableFireBlock(){
		yield return new WaitForSeconds (4.5f);
		Fire_Block.SetActive (false);
	}

	/// <summary>
	/// A bomb freeze (bb.ismove) wins over the ice slow: speed is 0 and no ice damage is dealt.
	/// Under ice shots the soldier walks at 0.7 and loses damageIce of bar each frame, so a full
	/// bar of 1 drains in about 1429 frames at 0.0007.
	/// </summary>
	void CheckSpeed(VirtualBoomBice bb){
		if (bb.ismove == true) {
			Ice_Block.SetActive (true);
			Speed = 0f;
		} else {
			Ice_Block.SetActive (false);
			if (isShotIce == true) {
				Speed = 0.7f;
				DecreasedHealth (damageIce);
			}
			else{
				Speed = 0.9f;
			}
		}
	}

	public void FireDesant(){
		// Damages the first listed Desant once per frame until its health is zero, then removes it
		// in the same call, so the next frame targets the next entry.
		if (listDesantOfSoldier2.Count > 0) {
			GameObject obj = listDesantOfSoldier2 [0].gameObject;
			if (obj.gameObject != null) {
				if (obj.gameObject.tag == "Desant") {
					if (audio_dead [0].isPlaying == false) {
						audio_dead [0].PlayScheduled (2);
					}
					// The vector points from the target to the soldier; SetAnimFollowAngle reads
					// its angle.
					dirToDesant = this.gameObject.transform.position - obj.transform.position;
					angleWithDesant = Mathf.Atan2 (dirToDesant.y, dirToDesant.x) * Mathf.Rad2Deg;
					SetAnimFollowAngle (angleWithDesant);
					DesantParent4 d = obj.GetComponent<DesantParent4> ();
					if (d.CurrentHealth () > 0) {
						d.DecreasedHealth (damageDesant);
					}
					if (d.CurrentHealth () <= 0) {
						listDesantOfSoldier2.Remove (obj);
					}
				}
			}
		}
	}

	public void FireDesantHero(){
		// Unlike FireDesant, a hero is damaged in one frame and released in a later frame, when
		// its health reads zero: its flags are reset and its health bar hidden before removal.
		if (listHero.Count > 0) {
			GameObject obj = listHero [0].gameObject;
			if (obj.gameObject != null) {
				if (obj.gameObject.tag == "herodesant") {
					if (audio_dead [0].isPlaying == false) {
						audio_dead [0].PlayScheduled (2);
					}
					dirToDesant = this.gameObject.transform.position - obj.transform.position;
					angleWithDesant = Mathf.Atan2 (dirToDesant.y, dirToDesant.x) * Mathf.Rad2Deg;
					SetAnimFollowAngle (angleWithDesant);
					HeroDesantParent d = obj.GetComponent<HeroDesantParent> ();
					if (d.CurrentHealth () > 0) {
						d.HealthBarParent.SetActive (true);
						d.DecreasedHealBarHero (damageHero);
					} else {
						d.isFire = true;
						d.isDead = false;
						d.HealthBarParent.SetActive (false);
						listHero.Remove (obj);
					}
				}
			}
		}
	}

	/// <summary>
	/// The angle is that of the vector from target to soldier. Angles between 90 and 180 or between
	/// -90 and -180 mean the target lies to the right, so FireRight; between 0 and ±90 it lies to
	/// the left. E.g. soldier (0,0), target (3,1): vector (-3,-1), angle about -161.6, FireRight.
	/// Exactly 0, ±90 or 180 match no branch and keep the current animation.
	/// </summary>
	public void SetAnimFollowAngle(float angle){
		if (angle > 90f && angle < 180f) {
			SetAnimSoldier2FireRight ();
		}
		if (angle < 90f && angle > 0f) {
			SetAnimSoldier2FireLeft ();
		}
		if (angle < -90f && angle > -180f) {
			SetAnimSoldier2FireRight ();
		}
		if (angle < 0f && angle > -90f) {
			SetAnimSoldier2FireLeft ();
		}
	}


	private void DeleteSoldier2(){
		// Runs every frame while health is zero or below, until the object is destroyed 0.8 s
		// later; the damage values are zeroed so the dying soldier hurts nobody.
		if (currentHealth <= 0) {
			dieukiengiamquan ++;
			if (dieukiengiamquan == 1) {
				if (audio_dead [1].isPlaying == false) {
					audio_dead [1].PlayScheduled (2);
				}
				numberSoldier = PlayerPrefs.GetInt ("number");
				numberSoldier = numberSoldier - 1;
				PlayerPrefs.SetInt ("number", numberSoldier);
				print (numberSoldier);
				// Gold is added only when the key already exists; InitializationValues does not
				// create it.
				if (PlayerPrefs.HasKey ("gold")) {
					gold = PlayerPrefs.GetInt ("gold");
					gold = gold + 7;
					PlayerPrefs.SetInt ("gold", gold);
				}
			}
			HealthBarParent.SetActive (false);
			ismove = true;
			activeMove = true;
			damageDesant = 0;
			damageHero = 0;
			SetAnimSoldier2Dead ();
			Destroy (this.gameObject, 0.8f);
		}
	}

	public void DecreasedHealth(float damage){
		// Checks the health read at the start of the frame, so one hit can push the scale below
		// zero; SetCurrentHealth clamps it at the next read.
		if (currentHealth > 0f) {
			FillHealthBar.transform.localScale -= new Vector3 (damage, 0f, 0f);
		}
	}

	public void IncreasedHealth(float health){
		// The bar can end slightly above 1, e.g. 0.9998 + 0.0005 = 1.0003, after which healing
		// stops and the effect is hidden.
		if (FillHealthBar.transform.localScale.x >= 1f) {
			health = 0;
			_increasedHealth = false;
			Healing.SetActive (false);
		}
		else{
			FillHealthBar.transform.localScale += new Vector3 (health, 0f, 0f);
			Healing.SetActive (true);
		}
	}

	private void SetCurrentHealth(){
		// Health is the fill bar's x scale, with 1 as full. A negative scale, e.g. 0.0004 - 0.0007
		// = -0.0003, counts as dead, and the whole scale, y and z included, is set to zero.
		currentHealth = FillHealthBar.transform.localScale.x;
		if (currentHealth <= 0f) {
			FillHealthBar.transform.localScale = new Vector3 (0f, 0f, 0f);
		}
	}

	/// <summary>
	/// Returns the value from the last SetCurrentHealth, so other scripts see health as of this
	/// frame's Update.
	/// </summary>
	public float CurrentHealth(){
		return currentHealth;
	}

	private void TestAnim(){
		if (Input.GetKey (KeyCode.U)) {
			SetAnimSoldier2Up ();
		}
		if (Input.GetKey (KeyCode.D)) {
			SetAnimSoldier2Down ();
		}
		if (Input.GetKey (KeyCode.L)) {    
			SetAnimSoldier2Left ();
		}
		if (Input.GetKey (KeyCode.R)) {
			SetAnimSoldier2Right ();
		}
		if (Input.GetKey (KeyCode.A)) {
			SetAnimSoldier2FireLeft ();
		}
		if (Input.GetKey (KeyCode.S)) {
			SetAnimSoldier2FireRight ();
		}
		if (Input.GetKey (KeyCode.O)) {
			SetAnimSoldier2Dead ();
		}
	}

	/// <summary>
	/// Overwrites the damage values set in the Inspector; wayPoints must hold at least one point,
	/// or the first access throws.
	/// </summary>
	private void InitializationValues(){
		ismove = false;
		activeMove = false;
		damageDesant = 0.001f;
		damageHero = 0.001f;
		damageIce = 0.0007f;
		currentWayPoint = wayPoints [0];   /// load điểm đầu tiên
		currentIndex = 0;
		anim_soldier2 = Soldier2.GetComponent<Animator>();
		listDesantOfSoldier2 = new List<GameObject>();
		listHero = new List<GameObject> ();
		_listDoctor = new List<GameObject> ();
		bb = virtualBoombice.GetComponent<VirtualBoomBice> ();
		audio_dead = GetComponents<AudioSource> ();
		// A missing "number" key is created as 0 here, before any soldier decrements it on death.
		if (PlayerPrefs.HasKey ("number")) {
			numberSoldier = PlayerPrefs.GetInt ("number");}

		else {
			numberSoldier = 0;
			PlayerPrefs.SetInt ("number", numberSoldier);
		}
		if (PlayerPrefs.HasKey ("gold")) {
			gold = PlayerPrefs.GetInt ("gold");}
		
					else {
			print ("ko ton tai");
		}
	}
	private void MoveToWardSoldier2()
	{
		// tinh vector giua to do hien tai voi diem tiep theo
		// tinh vecto x,y tu diem cu den diem moi
		Vector3 dir = currentWayPoint.transform.position - this.gameObject.transform.position;
		// The direction is normalized, so the step does not shrink near the waypoint: at Speed 0.9
		// and a 0.02 s frame it moves 0.018 units. minDistance must exceed that step, or the point
		// can be stepped over.
		Vector3 movement = dir.normalized * Time.deltaTime * Speed;
		transform.position += movement;
	}
	/// <summary>
	/// Follows the waypoints in order. After the last one the index wraps to 0 and ismove turns on,
	/// so MoveToWardSoldier2 is skipped from then on. Nothing in this class clears ismove again
	/// except OnTriggerExit2D for a hero, CancelAttack and the no-target block in Update, once a
	/// fight ends.
	/// </summary>
	private void Soldier2MoveWayPoint(){
		if (!ismove) {
			MoveToWardSoldier2 ();
		}
		// ChangeDirection runs before the index increase, so it reads the segment from the reached
		// point to the next one.
		if (Vector3.Distance (currentWayPoint.transform.position, transform.position) < minDistance) {
			// thay doi huong
			ChangeDirection();
			///change waypoints
			currentIndex++;   //index tang len 1
			if (currentIndex > wayPoints.Length -1) {
				currentIndex = 0;
				ismove = true;
			}
			currentWayPoint = wayPoints [currentIndex];    // lay vi tri moi
		}
	}
	
	private void ChangeDirection(){
		// The last waypoint has no next point, so arriving there keeps the previous animation and
		// saveanim. The larger axis difference decides: from (0,0) to (2,-5), |2| < |5| and y
		// falls, so Up and saveanim 4; rising y selects Down.
		if (currentIndex < wayPoints.Length -1) {
			Vector3 CurrentPoint = wayPoints [currentIndex].position;
			Vector3 NextPoint = wayPoints [currentIndex + 1].position;
			
			if (Mathf.Abs (NextPoint.x - CurrentPoint.x) > Mathf.Abs (NextPoint.y - CurrentPoint.y)) {
				if (NextPoint.x > CurrentPoint.x) {
					SetAnimSoldier2Right();
					saveanim = 1;
				}
				else{
					SetAnimSoldier2Left();
					saveanim = 2;
				}
			} 
			else {
				if (NextPoint.y > CurrentPoint.y) {
					SetAnimSoldier2Down();
					saveanim = 3;
				}
				else{
					SetAnimSoldier2Up();
					saveanim = 4;
				}
			}
		}
	}

	/// <summary>
	/// Each animation setter sets its own bool and clears the other six, so exactly one of these
	/// seven Animator flags is true after any call.
	/// </summary>
	private void SetAnimSoldier2Up(){
		anim_soldier2.SetBool ("soldier2up", true);
		anim_soldier2.SetBool ("soldier2down", false);
		anim_soldier2.SetBool ("soldier2left", false);
		anim_soldier2.SetBool ("soldier2right", false);
		anim_soldier2.SetBool ("soldier2dead", false);
		anim_soldier2.SetBool ("soldier2fireleft", false);
		anim_soldier2.SetBool ("soldier2fireright", false);
	}
	private void SetAnimSoldier2Down(){
		anim_soldier2.SetBool ("soldier2up", false);
		anim_soldier2.SetBool ("soldier2down", true);
		anim_soldier2.SetBool ("soldier2left", false);
		anim_soldier2.SetBool ("soldier2right", false);
		anim_soldier2.SetBool ("soldier2dead", false);
		anim_soldier2.SetBool ("soldier2fireleft", false);
		anim_soldier2.SetBool ("soldier2fireright", false);
	}
	private void SetAnimSoldier2Left(){
		anim_soldier2.SetBool ("soldier2up", false);
		anim_soldier2.SetBool ("soldier2down", false);
		anim_soldier2.SetBool ("soldier2left", true);
		anim_soldier2.SetBool ("soldier2right", false);
		anim_soldier2.SetBool ("soldier2dead", false);
		anim_soldier2.SetBool ("soldier2fireleft", false);
		anim_soldier2.SetBool ("soldier2fireright", false);
	}

	private void SetAnimSoldier2Right(){
		anim_soldier2.SetBool ("soldier2up", false);
		anim_soldier2.SetBool ("soldier2down", false);
		anim_soldier2.SetBool ("soldier2left", false);
		anim_soldier2.SetBool ("soldier2right", true);
		anim_soldier2.SetBool ("soldier2dead", false);
		anim_soldier2.SetBool ("soldier2fireleft", false);
		anim_soldier2.SetBool ("soldier2fireright", false);
	}

	private void SetAnimSoldier2Dead(){
		anim_soldier2.SetBool ("soldier2up", false);
		anim_soldier2.SetBool ("soldier2down", false);
		anim_soldier2.SetBool ("soldier2left", false);
		anim_soldier2.SetBool ("soldier2right", false);
		anim_soldier2.SetBool ("soldier2dead", true);
		anim_soldier2.SetBool ("soldier2fireleft", false);
		anim_soldier2.SetBool ("soldier2fireright", false);
	}

	private void SetAnimSoldier2FireLeft(){
		anim_soldier2.SetBool ("soldier2up", false);
		anim_soldier2.SetBool ("soldier2down", false);
		anim_soldier2.SetBool ("soldier2left", false);
		anim_soldier2.SetBool ("soldier2right", false);
		anim_soldier2.SetBool ("soldier2dead", false);
		anim_soldier2.SetBool ("soldier2fireleft", true);
		anim_soldier2.SetBool ("soldier2fireright", false);
	}

	private void SetAnimSoldier2FireRight(){
		anim_soldier2.SetBool ("soldier2up", false);
		anim_soldier2.SetBool ("soldier2down", false);
		anim_soldier2.SetBool ("soldier2left", false);
		anim_soldier2.SetBool ("soldier2right", false);
		anim_soldier2.SetBool ("soldier2dead", false);
		anim_soldier2.SetBool ("soldier2fireleft", false);
		anim_soldier2.SetBool ("soldier2fireright", true);
	}
	/// <summary>
	/// Adds without a duplicate check; List.Remove drops only one occurrence per call.
	/// </summary>
	public void AddDesant(DesantParent4 player){
		listDesantOfSoldier2.Add (player.gameObject);
	}
	public void AddHero(HeroDesantParent hero){
		listHero.Add (hero.gameObject);
	}

	/// <summary>
	/// Any of the ice shot tags reveals the health bar and marks the soldier as under ice. The tags
	/// are compared exactly, so "shootice7" and "shootice8" must match the towers' tags.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other){
		if (other.gameObject.tag == "ShotIce1") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "ShotIce2") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "ShotIce3") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "ShotIce4") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "ShotIce5") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "ShotIce6") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "shootice7") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "shootice8") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "ShotIce9") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
		if (other.gameObject.tag == "ShotIce10") {
			HealthBarParent.SetActive (true);
			isShotIce = true;
		}
	}

	void OnTriggerExit2D (Collider2D other){
		// A Desant that leaves is taken off its list. A hero that leaves resets walking, restores
		// the saved facing, and is also removed from the Desant list.
		if (other.gameObject.tag == "Desant") {
			listDesantOfSoldier2.Remove (other.gameObject);
		}
		if (other.gameObject.tag == "herodesant") {
			ismove = false;
			activeMove = false;
			listHero.Remove (other.gameObject);
			if (saveanim == 1) {
				SetAnimSoldier2Right ();
			}
			if (saveanim == 2) {
				SetAnimSoldier2Left ();
			}
			if (saveanim == 3) {
				SetAnimSoldier2Down ();
			}
			if (saveanim == 4) {
				SetAnimSoldier2Up ();
			}
		}
		// A doctor that leaves hides Healing, but _increasedHealth is not cleared here.
		if (other.gameObject.tag == "doctor") {
			Healing.SetActive (false);
			_listDoctor.Remove (other.gameObject);
		}
			
		if (other.gameObject.tag == "herodesant") {
			listDesantOfSoldier2.Remove (other.gameObject);
		}
		// Clearing isShotIce lets CheckSpeed restore speed 0.9 and stop ice damage from the next
		// frame.
		if (other.gameObject.tag == "ShotIce1") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "ShotIce2") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "ShotIce3") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "ShotIce4") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "ShotIce5") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "ShotIce6") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "shootice7") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "shootice8") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "ShotIce9") {
			isShotIce = false;
		}
		if (other.gameObject.tag == "ShotIce10") {
			isShotIce = false;
		}
	}
	/// <summary>
	/// A doctor inside the trigger is listed once, so OnTriggerExit2D's one Remove drops it.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		// A dead hero is removed and the walking facing is restored, but ismove and activeMove are
		// not reset here.
		if (other.gameObject.tag == "herodesant") {
			HeroDesantParent check = other.GetComponent<HeroDesantParent> ();
			if (check.CurrentHealth () <= 0) {
				listHero.Remove (other.gameObject);
				if (saveanim == 1) {
					SetAnimSoldier2Right ();
				}
				if (saveanim == 2) {
					SetAnimSoldier2Left ();
				}
				if (saveanim == 3) {
					SetAnimSoldier2Down ();
				}
				if (saveanim == 4) {
					SetAnimSoldier2Up ();
				}
			}
			// Setting isDead to false keeps DeleteSoldier2 running in Update if this soldier dies
			// while touching a hero.
			if (currentHealth <= 0) {
				ismove = true;
				activeMove = true;
				isDead = false;
			}
		}
		if (other.gameObject.tag == "doctor") {
			if (!_listDoctor.Contains (other.gameObject)) {
				_listDoctor.Add (other.gameObject);
			}
			DoctorEnemy d = other.GetComponent<DoctorEnemy> ();
			if (d.CurrentHealth () <= 0) {
				_increasedHealth = false;
				Healing.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Clears only the Desant list; heroes stay listed and are still fired at while isFire is
	/// false.
	/// </summary>
	public void CancelAttack()
	{
		ismove = false;
		activeMove = false;
		listDesantOfSoldier2.Clear ();
		if (saveanim == 1) {
			SetAnimSoldier2Right ();
		}
		if (saveanim == 2) {
			SetAnimSoldier2Left ();
		}
		if (saveanim == 3) {
			SetAnimSoldier2Down ();
		}
		if (saveanim == 4) {
			SetAnimSoldier2Up ();
		}
	}
}
