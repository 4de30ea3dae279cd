/*
 * Moves an enemy tank along a fixed waypoint route, attacks units queued by other scripts, and
 * treats the horizontal scale of a health bar fill as its health. Each frame, Update regenerates
 * health while healing is on and reads health back from the bar. It then sets speed from the
 * VirtualBoomBice flag and ice hits, moves unless activeMove is set, and strikes the first queued
 * desant and hero unless isFire is set. When both attack lists are empty the tank resumes its
 * route. At zero health it rewards the player once, plays the death animation and recycles itself
 * after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TankControll : MonoBehaviour {
	/// <summary>
	/// Route visited in order; InitializationValues reads element 0, so at least one entry is
	/// required.
	/// </summary>
	public Transform[] wayPoints;
	private Transform currentWayPoint;
	/// <summary>
	/// A waypoint counts as reached once the tank is closer than this.
	/// </summary>
	public float minDistance;
	/// <summary>
	/// CheckSpeed overwrites this every frame: 0 while frozen, 0.5 normally, 0.3 while an ice shot
	/// overlaps.
	/// </summary>
	public float Speed;
	private int currentIndex;
	public GameObject Ice_Block;
	public GameObject Tank;
	//health bar
	public GameObject HealthBarParent;
	/// <summary>
	/// The x scale of this object is the tank's health. SetCurrentHealth copies it each frame,
	/// DecreasedHealth and IncreasedHealth change it, and 1 counts as full.
	/// </summary>
	public GameObject FillHealthBar;
	public GameObject Healing;
	public GameObject virtualBoomBice;
	/// <summary>
	/// Read every frame by CheckSpeed; its ismove flag freezes the tank.
	/// </summary>
	private VirtualBoomBice bb;
	//animation	
	private Animator _anim;
	/// <summary>
	/// Index 0 serves the hero attack and the death sound, and index 1 the desant attack, so two
	/// AudioSource components are needed.
	/// </summary>
	private AudioSource[] _audio;
	/// <summary>
	/// In each of these lists, element 0 is the only one acted on; the Add methods append to the
	/// end.
	/// </summary>
	private List<GameObject> _listDoctor;
	private List<GameObject> _listDesantOfTank;
	private List<GameObject> _listHero;
	/// <summary>
	/// Set after the last waypoint is reached; it stops motion but not the reach test.
	/// </summary>
	public bool ismove;
	/// <summary>
	/// True skips waypoint movement. DestroyTank sets it, and Update clears it when both attack
	/// lists are empty.
	/// </summary>
	public bool activeMove;
	public bool _increasedHealth;
	public float currentHealth;
	public float damageDesant;
	public float damageHero;
	private float _tangmau;
	/// <summary>
	/// Last facing chosen by ChangeDirection: 1 left, 2 right, 3 up, 4 down. At 0 SaveAnim changes
	/// nothing.
	/// </summary>
	private int _saveanim;
	/// <summary>
	/// Counts frames spent at zero health so the reward runs only on the first.
	/// </summary>
	private int dieukiengiamquan;
	public bool isShootIce;
	/// <summary>
	/// True suppresses both attack methods in Update.
	/// </summary>
	public bool isFire;
	private Vector3 dirToDesant;
	private float angleWithDesant;
	private int numberSoldier;
	private int gold;

	void Start () {
		InitializationValues ();
	}

	/// <summary>
	/// Fixed rates here replace any inspector values. Tank needs an Animator and virtualBoomBice a
	/// VirtualBoomBice.
	/// </summary>
	void InitializationValues(){
		currentWayPoint = wayPoints [0];
		currentIndex = 0;
		dieukiengiamquan = 0;
		_anim = Tank.GetComponent<Animator> ();
		// Added per frame, so a bar at 0.4 takes 1000 frames to reach 1.
		_tangmau = 0.0006f;
		// Both damages are subtracted once per frame without deltaTime, so damage per second
		// follows the frame rate.
		damageDesant = 0.008f;
		damageHero = 0.001f;
		_audio = GetComponents<AudioSource>();
		_listDoctor=new List<GameObject>();
		_listDesantOfTank=new List<GameObject>();
		_listHero=new List<GameObject>();
		bb = virtualBoomBice.GetComponent<VirtualBoomBice> ();
		isShootIce = true;
	}

	/// <summary>
	/// Health is copied from the bar before movement and attacks, so DestroyTank sees damage other
	/// scripts applied since the last frame.
	/// </summary>
	void Update () {
		if (_increasedHealth) {
			IncreasedHealth (_tangmau);
		}
		SetCurrentHealth ();
		CheckSpeed (bb);
		if (!activeMove) {
			TankMoveWayPoint ();
		}
		if (!isFire) {
			FireDesant ();
			FireDesantHero ();
		}	
		// Runs every frame while nothing is queued, replacing any firing pose with the last
		// driving pose.
		if (_listDesantOfTank.Count <= 0 && _listHero.Count <= 0) {
			activeMove = false;
			isFire = true;
			SaveAnim ();
		}
		StopBloodHealth ();
		DestroyTank ();
	}
	/// <summary>
	/// Each call hits only the first queued hero: it faces the hero and subtracts damageHero, then
	/// drops the hero once its health reaches zero, so the next one becomes the target.
	/// </summary>
	public void FireDesantHero(){
		if (_listHero.Count > 0) {
			GameObject hero = _listHero [0].gameObject;
			if ((hero.gameObject != null) && hero.gameObject.tag == "herodesant") {					
				// Started only when not already playing, so the sound is not restarted every
				// frame.
				if (!_audio [0].isPlaying) {
					_audio [0].PlayScheduled (2);
				}
				// The vector points from target to tank. A target at dx -2, dy -1 from the tank
				// gives (2,1), about 26.6 degrees, so the tank plays FireLeft.
				dirToDesant = this.gameObject.transform.position - hero.transform.position;
				angleWithDesant = Mathf.Atan2 (dirToDesant.y, dirToDesant.x) * Mathf.Rad2Deg;	
				SetAnimFollowAngle (angleWithDesant);
				HeroDesantParent heroparent = hero.GetComponent<HeroDesantParent> ();
				if (heroparent.CurrentHealth () > 0) {
					heroparent.HealthBarParent.SetActive (true);
					heroparent.DecreasedHealBarHero (damageHero);
				}
				// Rechecked after the hit so a hero killed by it is released in the same call.
				if (heroparent.CurrentHealth () <= 0) {
					heroparent.isFire = true;
					heroparent.HealthBarParent.SetActive (false);
					_listHero.Remove (hero);
				}

			}
		}
	}
	/// <summary>
	/// Freezing takes priority over the ice slowdown; once unfrozen, isShootIce picks 0.5 or 0.3.
	/// </summary>
	void CheckSpeed(VirtualBoomBice bb){
		if (bb.ismove) {
			Ice_Block.SetActive (true);
			Speed = 0;
		} else {
			Ice_Block.SetActive (false);
			if (isShootIce == true) {
				Speed = 0.5f;		
			} else {
				Speed = 0.3f;
			}
		}
		
	}
	/// <summary>
	/// Regeneration stops here only when the first queued doctor's health reaches zero; a doctor
	/// leaving is handled in OnTriggerExit2D.
	/// </summary>
	void StopBloodHealth(){
		if (_listDoctor.Count > 0) {
			GameObject doctor=_listDoctor [0].gameObject;
			if ((doctor != null) && doctor.gameObject.tag == "doctor") {
				DoctorEnemy doctorparent = doctor.GetComponent<DoctorEnemy> ();
				if (doctorparent.CurrentHealth () <= 0) {
					Healing.SetActive (false);
					_increasedHealth = false;
					_listDoctor.Remove (doctor);
				}
			}
		}

	}
	/// <summary>
	/// Update calls this every frame until the object is recycled, so the counter limits the sound,
	/// the 'number' decrement and the gold reward to the first frame. Later frames repeat the
	/// hiding, the death pose and the DeleteTank start.
	/// </summary>
	void DestroyTank(){
		if (CurrentHealth () <= 0f) {
			dieukiengiamquan++;
			if (dieukiengiamquan == 1) {
				if (!_audio [0].isPlaying) {
					_audio [0].Play ();
				}
				// GetInt returns 0 for a missing key, giving -1 in that case.
				numberSoldier = PlayerPrefs.GetInt ("number");
				numberSoldier = numberSoldier - 1;
				PlayerPrefs.SetInt ("number", numberSoldier);
				print (numberSoldier);
				// Gold is credited only when the key already exists.
				if (PlayerPrefs.HasKey ("gold")) {
					gold=PlayerPrefs.GetInt ("gold");				
					gold+=25;
					PlayerPrefs.SetInt ("gold", gold);
				}
			}
			HealthBarParent.SetActive (false);
			activeMove = true;
			Dead ();
			StartCoroutine (DeleteTank ());
		}
	}
	public void FireDesant(){
		if (_listDesantOfTank.Count > 0) {
			GameObject desant=_listDesantOfTank[0].gameObject;
			if ((desant.gameObject != null) && desant.gameObject.tag == "Desant") {					
				if (!_audio [1].isPlaying) {
					_audio [1].PlayScheduled (2);
				}
				dirToDesant = this.gameObject.transform.position - desant.transform.position;
				angleWithDesant = Mathf.Atan2 (dirToDesant.y, dirToDesant.x) * Mathf.Rad2Deg;					
				SetAnimFollowAngle (angleWithDesant);
				DesantParent4 desantparent=desant.GetComponent<DesantParent4> ();
				if (desantparent.CurrentHealth () > 0) {
					desantparent.HealthBarParent.SetActive (true);
					desantparent.DecreasedHealth (damageDesant);
				}
				if (desantparent.CurrentHealth () <= 0) {
					_listDesantOfTank.Remove (desant);
				}

			}
		}
	}
	/// <summary>
	/// Atan2 yields -180..180. Magnitudes above 90 mean the target lies right of the tank and give
	/// FireRight; those below 90 give FireLeft. Exactly 0, ±90 and ±180 match nothing, so the pose
	/// stays.
	/// </summary>
	public void SetAnimFollowAngle(float angle){
		if (angle > 90 && angle < 180) {			
			FireRight ();
		} 
		if (angle < 90 && angle > 0) {			
			FireLeft ();
		} 
		if (angle < -90 && angle > -180) {			
			FireRight ();
		} 
		if (angle < 0 && angle > -90) {			
			FireLeft ();
		} 
	}

	/// <summary>
	/// The delay gives the death animation a second before Recycle.
	/// </summary>
	IEnumerator DeleteTank(){		
		yield return new WaitForSeconds (1f);	
		gameObject.Recycle ();	
	}
	/// <summary>
	/// Steps Speed units per second straight at the waypoint; at Speed 0.5 and 60 fps a step is
	/// about 0.0083.
	/// </summary>
	void TankMoveToWard(){
		Vector3 dir = currentWayPoint.position - transform.position;
		Vector3 vel=dir.normalized*Time.deltaTime*Speed;
		transform.position += vel;
	}
	void TankMoveWayPoint(){
		if (!ismove) {
			TankMoveToWard ();
		}
		// On arrival the facing for the next leg is set before the index advances. Past the last
		// waypoint the index wraps to 0 and ismove halts motion.
		if (Vector3.Distance (currentWayPoint.transform.position, transform.position) < minDistance) {
			ChangeDirection ();		
			currentIndex++;
			if (currentIndex > wayPoints.Length - 1) {			
				currentIndex = 0;
				ismove = true;
			}		
			currentWayPoint = wayPoints [currentIndex];
		}

	}
	/// <summary>
	/// Facing follows the dominant axis of the next leg. From (0,0) to (3,1), |dx| 3 beats |dy| 1
	/// and x rises, so Left plays and _saveanim becomes 1. The last waypoint has no next leg and
	/// keeps its facing.
	/// </summary>
	void ChangeDirection(){	
		if (currentIndex < wayPoints.Length - 1) {
			Vector3 indexPosition=wayPoints[currentIndex].position;
			Vector3 indexPosition2=wayPoints[currentIndex+1].position;
			if (Mathf.Abs (indexPosition2.x - indexPosition.x) > Mathf.Abs (indexPosition2.y - indexPosition.y)) {
				if (indexPosition2.x > indexPosition.x) {
					Left ();
					_saveanim = 1;
				} else {
					Right ();
					_saveanim = 2;
				}

			} else {
				if (indexPosition2.y > indexPosition.y) {					
					Up ();
					_saveanim = 3;
				} else {
					Down ();
					_saveanim = 4;
				}
			}
		}
	}
	void SetCurrentHealth(){
		currentHealth = FillHealthBar.transform.localScale.x;
	}
	public float CurrentHealth(){		
		return	currentHealth;		
	}
	/// <summary>
	/// Tests the cached health from the frame start, so several hits in one frame all land and the
	/// scale can drop below zero.
	/// </summary>
	public void DecreasedHealth(float damage){
		if (currentHealth > 0) {
			FillHealthBar.transform.localScale -= new Vector3 (damage, 0, 0);
		}
	}
	/// <summary>
	/// While below 1 the bar grows by one step, so it can end slightly above 1, as with 0.9998 +
	/// 0.0006 = 1.0004. The next call then ends regeneration and hides Healing.
	/// </summary>
	public void IncreasedHealth(float health){
		if (FillHealthBar.transform.localScale.x >= 1f) {	
			health = 0;
			_increasedHealth = false;
			Healing.SetActive (false);
		} else {
			FillHealthBar.transform.localScale += new Vector3 (health, 0, 0);
			Healing.SetActive (true);
		}
	}
	/// <summary>
	/// Restores the driving pose recorded by ChangeDirection after an attack ends.
	/// </summary>
	public void SaveAnim(){
		if (_saveanim == 1) {			
			Left ();
		}
		if (_saveanim == 2) {			
			Right ();
		}
		if (_saveanim == 3) {	
			Up ();
		}
		if (_saveanim == 4) {			
			Down ();
		}
	}
	/// <summary>
	/// Keyboard hooks for each pose: A and S fire, R, L, U and D drive, O dies.
	/// </summary>
	void TestAnim(){
		if(Input.GetKey(KeyCode.A)){
			FireLeft ();
		}
		if(Input.GetKey(KeyCode.S)){
			FireRight ();
		}
		if(Input.GetKey(KeyCode.R)){
			Right ();
		}
		if(Input.GetKey(KeyCode.L)){
			Left ();
		}
		if(Input.GetKey(KeyCode.D)){
			Down();
		}
		if(Input.GetKey(KeyCode.U)){
			Up();
		}
		if(Input.GetKey(KeyCode.O)){
			Dead ();
		}
	}

	/// <summary>
	/// Each pose setter sets exactly one of the seven animator bools true and the other six false.
	/// </summary>
	void Up(){
		_anim.SetBool ("tankup", true);
		_anim.SetBool ("tankdown", false);
		_anim.SetBool ("tankleft", false);
		_anim.SetBool ("tankright", false);
		_anim.SetBool ("tankdead", false);
		_anim.SetBool ("fireleft", false);
		_anim.SetBool ("fireright", false);
	}
	void Down(){
		_anim.SetBool ("tankup", false);
		_anim.SetBool ("tankdown", true);
		_anim.SetBool ("tankleft", false);
		_anim.SetBool ("tankright", false);
		_anim.SetBool ("tankdead", false);
		_anim.SetBool ("fireleft", false);
		_anim.SetBool ("fireright", false);
	}
	void Right(){
		_anim.SetBool ("tankup", false);
		_anim.SetBool ("tankdown", false);
		_anim.SetBool ("tankleft", false);
		_anim.SetBool ("tankright", true);
		_anim.SetBool ("tankdead", false);	
		_anim.SetBool ("fireleft", false);
		_anim.SetBool ("fireright", false);
	}
	void Left(){
		_anim.SetBool ("tankup", false);
		_anim.SetBool ("tankdown", false);
		_anim.SetBool ("tankleft", true);
		_anim.SetBool ("tankright", false);
		_anim.SetBool ("tankdead", false);
		_anim.SetBool ("fireleft", false);
		_anim.SetBool ("fireright", false);
	}
	void Dead(){
		_anim.SetBool ("tankup", false);
		_anim.SetBool ("tankdown", false);
		_anim.SetBool ("tankleft", false);
		_anim.SetBool ("tankright", false);
		_anim.SetBool ("tankdead", true);
		_anim.SetBool ("fireleft", false);
		_anim.SetBool ("fireright", false);
	}
	void FireRight(){
		_anim.SetBool ("tankup", false);
		_anim.SetBool ("tankdown", false);
		_anim.SetBool ("tankleft", false);
		_anim.SetBool ("tankright", false);
		_anim.SetBool ("tankdead", false);
		_anim.SetBool ("fireleft", false);
		_anim.SetBool ("fireright", true);
	}
	void FireLeft(){
		_anim.SetBool ("tankup", false);
		_anim.SetBool ("tankdown", false);
		_anim.SetBool ("tankleft", false);
		_anim.SetBool ("tankright", false);
		_anim.SetBool ("tankdead", false);
		_anim.SetBool ("fireleft", true);
		_anim.SetBool ("fireright", false);
	}
	//các hàm add đối tượng  
	public void AddDesant(DesantParent4 player){		
		// No duplicate check; List.Remove drops only one occurrence per call.
		_listDesantOfTank.Add (player.gameObject);
	}
	public void AddHero(HeroDesantParent hero){		
		_listHero.Add (hero.gameObject);
	}
	public void AddDoctor(DoctorEnemy dt){
		_listDoctor.Add (dt.gameObject);
	}

	/// <summary>
	/// Any listed tag slows the tank through isShootIce. Tags compare exactly, so the two
	/// lower-case spellings are distinct tags.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		//trigger kiểm tra xe có dính đạn băng
		if (other.gameObject.tag == "ShotIce1") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce3") {
			isShootIce = false;
		}
		if (other.gameObject.tag == "ShotIce2") {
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
	/// <summary>
	/// Drops overlapping targets at zero health, including those killed by other attackers, so they
	/// stop blocking the head of the queue.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "Desant") {
			DesantParent4 desantparent = other.GetComponent<DesantParent4> ();
			if (desantparent.CurrentHealth () <= 0f) {
				_listDesantOfTank.Remove (other.gameObject);
			}
		}
		if (other.gameObject.tag == "herodesant") {
			HeroDesantParent heroparent = other.GetComponent<HeroDesantParent> ();
			if (heroparent.CurrentHealth () <= 0) {
				_listHero.Remove (other.gameObject);
			}
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "doctor") {			
			Healing.SetActive(false);
			_listDoctor.Remove (other.gameObject);
		}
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

		// A departing hero resumes movement and disables all attacks through isFire, even with
		// desants still queued.
		if (other.gameObject.tag == "herodesant") {
			activeMove = false;
			isFire = true;
			_listHero.Remove (other.gameObject);
			SaveAnim ();
		}

	}
	/// <summary>
	/// Same three steps Update takes when both lists empty, exposed for callers.
	/// </summary>
	public void CancleAttack(){
		activeMove = false;
		isFire = true;
		SaveAnim ();
	}
}
