/*
 * Drives one enemy motorbike in a 2D Unity scene: each Update it reads health from the width of a
 * health-bar sprite, sets speed from freeze and ice effects, follows its waypoints, and shoots at
 * the first listed target of two kinds. Trigger callbacks and the public AddDesant and
 * SetAttackHero calls fill and empty those target lists and flip three flags: activeMove and
 * ismove halt the bike, and isFire false enables shooting. Update's empty-list check hands control
 * back to the path, and _saveanim keeps the travel facing so it can be restored after combat. At
 * zero health the bike plays a death animation, updates PlayerPrefs counters once and destroys
 * itself after 1.1 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System;



public class MotoParent : MonoBehaviour
{
	/// <summary>
	/// Visited in order; InitializationValues reads wayPoints[0], so at least one entry is
	/// required.
	/// </summary>
	public Transform[] wayPoints;
	private Transform currentWayPoint;
	/// <summary>
	/// MoveToWardMoto's step is not clamped: at Speed 1.8 and 60 fps the bike moves 0.03 units a
	/// frame, so that step size decides how close to a waypoint it can land inside this radius.
	/// </summary>
	public float minDistance;
	/// <summary>
	/// Overwritten on every Update by CheckSpeedMoto with 0, 1.6 or 1.8, so a value set in the
	/// Inspector does not last.
	/// </summary>
	public float Speed;
	private int currentIndex;

	/// <summary>
	/// Here true means halted: MoveToWardMoto runs only while ismove is false, and path handling
	/// runs only while activeMove is false.
	/// </summary>
	public bool ismove;
	public bool activeMove;
	public bool isFire;
	public bool isDead;
	private bool isShootIce;

	public GameObject Healing;
	public GameObject Moto;
	public GameObject HealthBarParent;
	public GameObject FillHealthBar;
	public GameObject virtualBoomBice;
	public GameObject Ice_Block;
	private VirtualBoomBice bb;
	private Animator anim_moto;
	/// <summary>
	/// Mirrors FillHealthBar's x scale, where 1 is a full bar; refreshed once per Update, so damage
	/// taken during a frame is seen on the next one.
	/// </summary>
	private float currentHealth;
	private float angleWithDesant;
	private float damageDesant;

    private Vector3 dirToDesant;
	private List<GameObject> listDesantOfMoto;
	private List<GameObject> listHero;
	private List<GameObject>_listDoctor;
	private AudioSource[] audio_moto;
	private int numberSoldier;
	private int gold;
	/// <summary>
	/// Facing codes written by ChangeDirection: 1 right, 2 left, 3 down, 4 up; while still 0 the
	/// restore blocks change nothing.
	/// </summary>
	private int _saveanim;
	public bool _increasedHealth;
	/// <summary>
	/// Counts DeleteMoto calls made at zero health; the sound and PlayerPrefs update run only when
	/// it equals 1.
	/// </summary>
	private int dieukiengiamquan;
	/// <summary>
	/// Width added to the bar per Update while healing; InitializationValues sets it to 0.0008,
	/// replacing any Inspector value.
	/// </summary>
	public float _tangmau;


	
	// Use this for initialization
	void Start()
	{
		InitializationValues ();
		dieukiengiamquan = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		// Healing runs before SetCurrentHealth, so this frame's growth is already in currentHealth
		// for the checks below.
		if (_increasedHealth) {

			IncreasedHealth(_tangmau);
		}

		SetCurrentHealth ();
		// Runs every frame, so freeze and ice changes take effect at once.
		CheckSpeedMoto (bb);
		if (!activeMove) {
			MotoMoveWayPoint ();
		}
		if (!isFire) {
			FireDesant ();
			FireHero ();
		}
		// When the last target is gone, stop shooting, resume the path and turn back to the saved
		// travel facing, once, so a bike stopped at its route's end stays there.
		if (listHero.Count <= 0 && listDesantOfMoto.Count <= 0 && !isFire) {
			activeMove = false;
			ismove = false;
			isFire = true;
			if (_saveanim == 1) {
				SetAnimMotoRight();
			}
			if (_saveanim == 2) {
				SetAnimMotoLeft(); 
			}
			if (_saveanim == 3) {
				SetAnimMotoDown();
			}
			if (_saveanim == 4) {
				SetAnimMotoUp();
			}
		}
		// DeleteMoto does nothing until currentHealth is at most 0; the other places in this class
		// that write isDead set it to false, which keeps this call running.
		if (!isDead) {
			DeleteMoto ();
		}
		StopBloodHealth ();
	}

	/// <summary>
	/// Looks only at the first listed doctor; once its health reaches 0 healing is switched off and
	/// the Healing object hidden.
	/// </summary>
	void StopBloodHealth(){
		if (_listDoctor.Count > 0) {
			GameObject doc = _listDoctor [0].gameObject;

			if (doc != null && doc.gameObject.tag == "doctor") {
				DoctorEnemy doctor = doc.GetComponent<DoctorEnemy> ();
				if (doctor.CurrentHealth () <= 0) {
					Healing.SetActive (false);
					_increasedHealth = false;
				
				}
			
			}
		
		}
	
	}

	/// <summary>
	/// Widens the bar by health per call until its width reaches 1, and can overshoot by one step:
	/// 0.9996 + 0.0008 gives 1.0004, then the next call sees at least 1 and turns healing off.
	/// </summary>
	public void IncreasedHealth(float health){

		if (FillHealthBar.transform.localScale.x >= 1) {
			health = 0;
			_increasedHealth = false;
			Healing.SetActive(false);
		}
		else{
			FillHealthBar.transform.localScale += new Vector3(health,0,0);	
			Healing.SetActive(true);
		}

	}

	/// <summary>
	/// Chooses facing from the dominant axis of the leg from the reached waypoint to the next: from
	/// (0,0) to (3,1), 3 beats 1 and 3 &gt; 0, so right and _saveanim 1. Equal |dx| and |dy| fall
	/// to the vertical branch, where a larger y selects the Down animation. At the last waypoint
	/// nothing changes.
	/// </summary>
	void ChangeDirection(){
		
		if (currentIndex < wayPoints.Length - 1) {
			Vector3 curr = wayPoints [currentIndex].position; 
			Vector3 next = wayPoints [currentIndex + 1].position;   



			if (Mathf.Abs (next.x - curr.x) > Mathf.Abs (next.y - curr.y)) {
				if (next.x > curr.x) {
				
					SetAnimMotoRight ();
					_saveanim = 1;

				}
			
			
			
				else {
				
					SetAnimMotoLeft ();
					_saveanim = 2;
				}
			
			
			}

			else if (next.y > curr.y) {
			
			
			
				SetAnimMotoDown ();
				_saveanim = 3;
			
			}
		
		
		
			else {
			
			
				SetAnimMotoUp ();
				_saveanim = 4;
			
			}
		}
	}


	/// <summary>
	/// The freeze from bb takes precedence over the ice slowdown.
	/// </summary>
	void CheckSpeedMoto(VirtualBoomBice bb){
		

		if (bb.ismove) {
			Ice_Block.SetActive (true);
			Speed = 0;
		}
		else {
			Ice_Block.SetActive(false);
			if (isShootIce) {
				Speed = 1.6f;
			} 
			else {
				Speed = 1.8f;
			}	
		}
	}

	/// <summary>
	/// Only the first list entry is shot; damage is 0.002 per Update with no deltaTime factor, so
	/// damage per second follows the frame rate.
	/// </summary>
	void FireDesant(){
	
		if (listDesantOfMoto.Count>0) {
			GameObject desant = listDesantOfMoto [0].gameObject; 
			if (desant.gameObject != null && desant.gameObject.tag == "Desant") {
				// The sound is started only when not already playing, so it is not restarted every
				// frame.
				if (!audio_moto[0].isPlaying) {
					
					audio_moto[0].PlayScheduled(2f);
				}
				
				// Points from the target to the bike; SetAnimFollowAngle relies on this sign.
				dirToDesant = gameObject.transform.position - desant.transform.position;

				angleWithDesant = Mathf.Atan2(dirToDesant.y,dirToDesant.x) * Mathf.Rad2Deg;
				SetAnimFollowAngle(angleWithDesant);
                DesantParent4 desantparent = desant.GetComponent<DesantParent4>();
                if (desantparent.CurrentHealth () > 0) {
					desantparent.DecreasedHealth (damageDesant);
				}
			}
			
		}
	}

	/// <summary>
	/// Works like FireDesant, and also shows the hero's bar while it is hit; a dead hero is removed
	/// and the flags reset so Update's empty-list check can restore the path.
	/// </summary>
	void FireHero(){
		if (listHero.Count > 0) {
			GameObject hero = listHero [0].gameObject;
			if (hero.gameObject != null && hero.gameObject.tag == "herodesant") {
				if (!audio_moto[0].isPlaying) {
					
					audio_moto[0].PlayScheduled(2f);
				}
				
				dirToDesant = gameObject.transform.position - hero.transform.position;
				
				angleWithDesant = Mathf.Atan2(dirToDesant.y,dirToDesant.x) * Mathf.Rad2Deg;
				SetAnimFollowAngle(angleWithDesant);
				HeroDesantParent heroparent = hero.GetComponent<HeroDesantParent>();
				if (heroparent.CurrentHealth () > 0) {
					heroparent.HealthBarParent.SetActive(true);
					heroparent.DecreasedHealBarHero(damageDesant);
				}	
				else {
					heroparent.HealthBarParent.SetActive(false);
					isFire = true;
					ismove = false;
					activeMove = false;
					listHero.Remove(hero);
			}
				// At zero health the bike halts and stops shooting, while isDead false keeps
				// DeleteMoto running.
				if (this.CurrentHealth() <= 0) {
					isDead = false;
					activeMove = true;
					ismove = true;
					isFire = true;

				}
			}
			
		}
	
	}

	/// <summary>
	/// Runs on every frame of the 1.1 second destroy delay; the counter confines the sound and the
	/// PlayerPrefs update to the first of those frames.
	/// </summary>
	void DeleteMoto(){
		if (currentHealth <= 0) {
			dieukiengiamquan++;
			if(dieukiengiamquan == 1){
				if (!audio_moto[1].isPlaying) {
					
					audio_moto[1].PlayScheduled(2f);
				}
				// Re-reads the stored count rather than reusing the value read at Start.
				numberSoldier = PlayerPrefs.GetInt("number");
				numberSoldier = numberSoldier - 1;
				PlayerPrefs.SetInt("number",numberSoldier);
				print(numberSoldier);
				
				// Gold is credited only if the key exists; InitializationValues does not create
				// it.
				if (PlayerPrefs.HasKey("gold")) {
					
					
					gold = PlayerPrefs.GetInt("gold");
					gold = gold + 15;
					PlayerPrefs.SetInt("gold",gold);
					
					
				}
			}

			HealthBarParent.SetActive(false);
			activeMove = true;
		
			SetAnimMotoDead ();
			Destroy(gameObject,1.1f);


		}
	}

	/// <summary>
	/// The angle, in degrees between -180 and 180, points from the target to the bike: targets to
	/// the right (beyond ±90) fire right, targets to the left fire left. Exactly 0, ±90 and 180
	/// match no branch and keep the current animation: a target at (2,0) from the bike gives dir
	/// (-2,0) and 180, so nothing changes, while (2,1) gives about -153.4 and fires right.
	/// </summary>
	public void SetAnimFollowAngle(float angle){
	
	
		if (angle > 90 && angle < 180) {
		
			SetAnimMotoFireRight();
		
		}
	
		if (angle < 90 && angle > 0) {
			SetAnimMotoFireLeft();
		
		}
		if (angle < -90 && angle > -180) {
		
			SetAnimMotoFireRight();
		}
	
	
		if (angle < 0 && angle > -90) {
			SetAnimMotoFireLeft ();
		
		}
	
	
	}
	/// <summary>
	/// Checks the cached currentHealth, so several hits in one frame all pass, and one step can go
	/// below zero: 0.001 - 0.002 = -0.001, which DeleteMoto treats as dead.
	/// </summary>
	public void DecreasedHealth(float damage){
		if (currentHealth > 0) {
		
			FillHealthBar.transform.localScale -= new Vector3(damage,0,0);	
		}
	}

	void SetCurrentHealth(){
		currentHealth = FillHealthBar.transform.localScale.x;
	}

	public float CurrentHealth(){
		return currentHealth;
	}

	/// <summary>
	/// Creates the lists that Update and the trigger callbacks use, so this must run before them;
	/// audio indices 0 (shooting) and 1 (death) are used, so the object needs two AudioSources.
	/// </summary>
	void InitializationValues(){
	
		ismove = false;
		activeMove = false;
		currentWayPoint = wayPoints [0];
		currentIndex = 0;
		// The Animator sits on the Moto object, not on this one.
		anim_moto = Moto.GetComponent<Animator> ();
		listDesantOfMoto = new List<GameObject> ();
		listHero = new List<GameObject> ();
		_listDoctor = new List<GameObject> ();
        damageDesant = 0.002f;
        _tangmau = 0.0008f;
		audio_moto = GetComponents<AudioSource> ();
		bb = virtualBoomBice.GetComponent<VirtualBoomBice> ();


		// Creates "number" with 0 when it is missing, so DeleteMoto always has a count to
		// decrement.
		if (PlayerPrefs.HasKey("number")) {
		
			
			numberSoldier = PlayerPrefs.GetInt("number");
			
		}
		else {
			
			numberSoldier = 0;
			PlayerPrefs.SetInt("number",numberSoldier);
			
		}

		if (PlayerPrefs.HasKey("gold")) {
			
			
			gold = PlayerPrefs.GetInt("gold");
			
			
			
			
		}else
		{
			print("ko ton tai");
		}




	}


	/// <summary>
	/// With Speed 0 during a freeze the step is zero, so the bike stays put.
	/// </summary>
	void MoveToWardMoto(){
		
		Vector3 dir = currentWayPoint.position - transform.position;

		Vector3 velocity = dir.normalized * Time.deltaTime * Speed;

		transform.position += velocity;


	}

	void MotoMoveWayPoint(){
	
		if (!ismove) {
			MoveToWardMoto();
		}
		// Checked even while ismove halts movement, so a bike resting on a waypoint keeps
		// advancing the index.
		if (Vector3.Distance (currentWayPoint.transform.position, transform.position) < minDistance) {
			ChangeDirection();
			currentIndex++;
			// After the last waypoint the target wraps to wayPoints[0] and ismove halts the bike;
			// once something clears ismove it heads back to the first waypoint.
			if (currentIndex > wayPoints.Length - 1) {
				currentIndex = 0;
				ismove = true;
			}
			currentWayPoint = wayPoints [currentIndex];
		}
	}

	/// <summary>
	/// Maps indices 1 to 11 to a facing; any other value leaves the animation unchanged.
	/// </summary>
	void SetAnimFollowIndex(int index){
	
		if (index == 1) {
			SetAnimMotoUp();
		
		}
	
		if (index == 2) {
			SetAnimMotoRight();
		}
	
		if (index == 3) {
			SetAnimMotoUp();
		}
	
		if (index == 4) {
			SetAnimMotoLeft();
		
		}
		if (index == 5) {
			SetAnimMotoLeft();
		
		}
	
		if (index == 6) {
			SetAnimMotoUp();
		
		}
	
		if (index == 7) {
			SetAnimMotoUp();
		}
	
		if (index == 8) {
			SetAnimMotoRight();
		}
	
		if (index == 9) {
			SetAnimMotoRight();
		}
		
		if (index == 10) {
			SetAnimMotoRight();	
		
		}
		
		if (index == 11) {
			SetAnimMotoRight();
		
		}
	}
	
	/// <summary>
	/// Holding keys forces animation states; with several held, the last matching key in this order
	/// wins.
	/// </summary>
	void TestAnim(){
		
		if(Input.GetKey(KeyCode.U)){
			SetAnimMotoUp();
		}	
		if(Input.GetKey(KeyCode.D)){
			SetAnimMotoDown();
		}
		
		if(Input.GetKey(KeyCode.L)){
			SetAnimMotoLeft();
		}
		
		if(Input.GetKey(KeyCode.R)){
			SetAnimMotoRight();
		}
		if(Input.GetKey(KeyCode.A)){
			SetAnimMotoFireLeft();
		}
		
		if(Input.GetKey(KeyCode.S)){
			SetAnimMotoFireRight();
		}
		
		if(Input.GetKey(KeyCode.O)){
			SetAnimMotoDead();
		}
		
	}
	
	
	/// <summary>
	/// Each SetAnimMoto method sets one of the seven Animator bools true and the other six false,
	/// so only one state flag is on at a time.
	/// </summary>
	void SetAnimMotoUp(){
		anim_moto.SetBool ("motoup", true);
		anim_moto.SetBool ("motodown", false);
		anim_moto.SetBool ("motoleft", false);
		anim_moto.SetBool ("motoright", false);
		anim_moto.SetBool ("motodead", false);
		anim_moto.SetBool ("motofireleft", false);
		anim_moto.SetBool ("motofireright", false);
		
	}
	
	void SetAnimMotoDown(){
		anim_moto.SetBool ("motoup", false);
		anim_moto.SetBool ("motodown", true);
		anim_moto.SetBool ("motoleft", false);
		anim_moto.SetBool ("motoright", false);
		anim_moto.SetBool ("motodead", false);
		anim_moto.SetBool ("motofireleft", false);
		anim_moto.SetBool ("motofireright", false);
		
	}
	
	void SetAnimMotoLeft(){
		anim_moto.SetBool ("motoup", false);
		anim_moto.SetBool ("motodown", false);
		anim_moto.SetBool ("motoleft", true);
		anim_moto.SetBool ("motoright", false);
		anim_moto.SetBool ("motodead", false);
		anim_moto.SetBool ("motofireleft", false);
		anim_moto.SetBool ("motofireright", false);
		
		
	}
	
	void SetAnimMotoRight(){
		anim_moto.SetBool ("motoup", false);
		anim_moto.SetBool ("motodown", false);
		anim_moto.SetBool ("motoleft", false);
		anim_moto.SetBool ("motoright", true);
		anim_moto.SetBool ("motodead", false);
		anim_moto.SetBool ("motofireleft", false);
		anim_moto.SetBool ("motofireright", false);
		
		
	}
	
	void SetAnimMotoDead(){
		anim_moto.SetBool ("motoup", false);
		anim_moto.SetBool ("motodown", false);
		anim_moto.SetBool ("motoleft", false);
		anim_moto.SetBool ("motoright", false);
		anim_moto.SetBool ("motodead", true);
		anim_moto.SetBool ("motofireleft", false);
		anim_moto.SetBool ("motofireright", false);
		
	}
	
	void SetAnimMotoFireLeft(){
		anim_moto.SetBool ("motoup", false);
		anim_moto.SetBool ("motodown", false);
		anim_moto.SetBool ("motoleft", false);
		anim_moto.SetBool ("motoright", false);
		anim_moto.SetBool ("motodead", false);
		anim_moto.SetBool ("motofireleft", true);
		anim_moto.SetBool ("motofireright", false);
		
		
	}
	
	void SetAnimMotoFireRight(){
		anim_moto.SetBool ("motoup", false);
		anim_moto.SetBool ("motodown", false);
		anim_moto.SetBool ("motoleft", false);
		anim_moto.SetBool ("motoright", false);
		anim_moto.SetBool ("motodead", false);
		anim_moto.SetBool ("motofireleft", false);
		anim_moto.SetBool ("motofireright", true);
		
		
	}
	
	
	/// <summary>
	/// No duplicate check here; List.Remove drops a single occurrence, so a target added twice
	/// stays listed after one removal.
	/// </summary>
	public void AddDesant(DesantParent4 desant){
		listDesantOfMoto.Add(desant.gameObject);
	}
	
	public void SetAttackHero(HeroDesantParent hero){
		listHero.Add(hero.gameObject);
	
	}
	
	/// <summary>
	/// Clears every desant target, resumes the path and restores the travel facing; isFire is left
	/// as is.
	/// </summary>
	public void CancleAttackDesant(){
		ismove = false;
		activeMove = false;
		listDesantOfMoto.Clear ();
		if (_saveanim == 1) {
			SetAnimMotoRight();
		}
		if (_saveanim == 2) {
			SetAnimMotoLeft(); 
		}
		if (_saveanim == 3) {
			SetAnimMotoDown();
		}
		if (_saveanim == 4) {
			SetAnimMotoUp();
		}
	}
	/// <summary>
	/// Tags are compared by exact string, so the ten spellings must match the scene's tags.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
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
	/// Leaving any ice zone clears the slowdown, even if another ice zone still overlaps.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Desant") {
			listDesantOfMoto.Remove(other.gameObject);
		
		}
		
		if (other.gameObject.tag == "herodesant") {
			ismove = false;
			activeMove = false;
			listHero.Remove(other.gameObject);
			if (_saveanim == 1) {
				SetAnimMotoRight();
			}
			if (_saveanim == 2) {
				SetAnimMotoLeft(); 
			}
			if (_saveanim == 3) {
				SetAnimMotoDown();
			}
			if (_saveanim == 4) {
				SetAnimMotoUp();
			}
		}

		// _increasedHealth is left as is, so if still set, IncreasedHealth shows Healing again on
		// the next Update.
		if (other.gameObject.tag == "doctor") {
			Healing.SetActive(false);	
			_listDoctor.Remove(other.gameObject);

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

	/// <summary>
	/// Runs on each physics step while overlapping: a Desant or hero halts the bike and enables
	/// shooting but is not added to a list here. Targets are listed through AddDesant and
	/// SetAttackHero, and with both lists empty Update's check resets these flags.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
	
		if (other.gameObject.tag == "Desant") {
			activeMove = true;
			ismove = true;
			isFire = false;
			DesantParent4 desant = other.GetComponent<DesantParent4>();
			if (desant.CurrentHealth () <= 0) {
				ismove = false;
				activeMove = false;
				isDead = false;
				listDesantOfMoto.Remove(other.gameObject);
				if (_saveanim == 1) {
					SetAnimMotoRight();
				}
				if (_saveanim == 2) {
					SetAnimMotoLeft(); 
				}
				if (_saveanim == 3) {
					SetAnimMotoDown();
				}
				if (_saveanim == 4) {
					SetAnimMotoUp();
				}
			}
			if (this.CurrentHealth() <= 0) {
				ismove = true;
				activeMove = true;
				isDead = false;
				isFire = true;
				
			}
		}
		
		if (other.gameObject.tag == "herodesant") {
			activeMove = true;
			ismove = true;
			isFire = false;
			HeroDesantParent hero = other.GetComponent<HeroDesantParent>();
			// A dead hero is marked to stop shooting, removed, and the bike resumes its path
			// facing its saved direction.
			if (hero.CurrentHealth() <= 0){
				hero.isDead = false;
				hero.isFire = true;
				ismove = false;
				activeMove = false;
				isDead = false;
				listHero.Remove(other.gameObject);
				if (_saveanim == 1) {
					SetAnimMotoRight();
				}
				if (_saveanim == 2) {
					SetAnimMotoLeft(); 
				}
				if (_saveanim == 3) {
					SetAnimMotoDown();
				}
				if (_saveanim == 4) {
					SetAnimMotoUp();
				}

			
			}
			if (currentHealth <= 0) {
				isFire = true;
				activeMove = true;
			}
		}
		// Inside any ice zone at zero health the bike halts while DeleteMoto runs.
		if (other.gameObject.tag == "ShotIce1" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}

		if (other.gameObject.tag == "ShotIce2" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}

		if (other.gameObject.tag == "ShotIce3" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}

		if (other.gameObject.tag == "ShotIce4" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}

		if (other.gameObject.tag == "ShotIce5" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}

		if (other.gameObject.tag == "ShotIce6" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}

		if (other.gameObject.tag == "shootice7" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}
		
		if (other.gameObject.tag == "shootice8" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}
		
		if (other.gameObject.tag == "ShotIce9" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}
		
		if (other.gameObject.tag == "ShotIce10" && CurrentHealth() <= 0) {
			ismove = true;
			activeMove = true;
			isDead = false;		
		}

		// This runs on every stay frame, so the doctor is added only when not listed yet.
		if (other.gameObject.tag == "doctor") {
			if (!_listDoctor.Contains(other.gameObject)) {
				_listDoctor.Add(other.gameObject);
			}
			
			// A dead doctor stops healing at once, before StopBloodHealth's check.
			DoctorEnemy doc = other.GetComponent<DoctorEnemy>();
			if(doc.CurrentHealth() <= 0)
			{
				_increasedHealth = false;
				Healing.SetActive(false);	

			}	
		}
	
	
	}
}
