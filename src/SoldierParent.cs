/*
 * Drives one enemy soldier in a 2D scene: it walks a chain of waypoints, stops to fire at troops
 * tagged "desantt" that enter its trigger, and takes damage from fire and ice triggers. Health has
 * no separate store; it is the x scale of FillHealBar, copied into currenthealth each Update and
 * lowered directly by DecreaseHealth and the burn and ice ticks. Each Update runs in a fixed
 * order: the death check with its gold reward, then FireDesant, the waypoint walk, the burn tick,
 * and last CheckSpeed. CheckSpeed sets Speed from the VirtualBoomBice freeze flag and the ice
 * flag. Walking halts while ismove is true, and each animator setter leaves exactly one of seven
 * bools true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SoldierParent : MonoBehaviour {

	/// <summary>
	/// Route in order; Start reads element 0, so it must hold at least one point.
	/// </summary>
	public Transform[] wayPoints;
	private Transform currentPoint;
	private int currentIndex;
	private float minDistance;
	/// <summary>
	/// The value set in Start is replaced every frame by CheckSpeed with 0, 0.3 or 0.5.
	/// </summary>
	public float Speed;
	/// <summary>
	/// When true the soldier stands still: SoldierMoveWayPoint steps only while it is false. It is
	/// set at the route's end and when a troop is engaged.
	/// </summary>
	public bool ismove;

	/// <summary>
	/// Copy of FillHealBar's x scale, refreshed at the start of each Update, so CurrentHealth and
	/// DecreaseHealth can lag the bar between refreshes.
	/// </summary>
	private float currenthealth;
	private Animator anim_soldier;

	public GameObject Soldier;
	public GameObject HealthBarParent;
	public GameObject FillHealBar;

	public GameObject Ice_Block;
	public GameObject virtualBoomBice;

	/// <summary>
	/// Each soldier's OnTriggerEnter2D adds to it, so a troop entering the triggers of two soldiers
	/// is listed twice.
	/// </summary>
	public static List<GameObject> listOtherTroopsSoldier;

	public List<GameObject> listJeep;
	private float damage;

	/// <summary>
	/// Makes Update call FireDesant each frame; it is set only when a desantt troop with
	/// numberenemy of 2 or less enters.
	/// </summary>
	private bool isFire;
	public GameObject Fire_Block;

	/// <summary>
	/// While set, CheckSpeed gives 0.3 instead of 0.5 when not frozen.
	/// </summary>
	private bool isShootIce;
	private VirtualBoomBice bb;

	private float damageShootIce;
	private float damageFire;

	public Text txtGold;
	private int gold;

	public Vector3 vectorSoldierToDesant;
	public float angle;

	/// <summary>
	/// Burn flag: while set, Update takes damageFire off the bar every frame.
	/// </summary>
	private bool isDecreased;

	/// <summary>
	/// Keeps the death reward to one payment.
	/// </summary>
	private bool isRewarded;

	// Use this for initialization
	void Start () {

		currentIndex = 0;
		currentPoint = wayPoints [0];
		minDistance = 0.015f;
		Speed = 0.2f;

		damage = 0.001f;

		HealthBarParent.SetActive (false);

		anim_soldier = Soldier.GetComponent<Animator> ();

		// The list is shared by every soldier: a new one is made only while it holds no troop that
		// is still there (at the first start, or after a scene load), so fights go on.
		if (listOtherTroopsSoldier == null || !listOtherTroopsSoldier.Exists (t => t != null)) {
			listOtherTroopsSoldier = new List<GameObject> ();
		}

		listJeep = new List<GameObject> ();

		bb = virtualBoomBice.GetComponent<VirtualBoomBice> ();

		damageShootIce = 0.0004f;
		damageFire = 0.002f;


		// Without the key the field stays 0 and the label keeps its scene text.
		if (PlayerPrefs.HasKey ("gold")) {

			gold = PlayerPrefs.GetInt ("gold");
			txtGold.text = gold + "";
		
		}
	}
	
	// Update is called once per frame
	void Update () {

		currenthealth = FillHealBar.transform.localScale.x;
		if (currenthealth <= 0) {
			Speed = 0f;
			HealthBarParent.SetActive (false);
			Fire_Block.SetActive (false);
			FillHealBar.transform.localScale = new Vector3(0f,0f,0f);
			SetAnimSoldierDead ();
			// The object lives 1.1 s more, so this branch runs on each frame until then.
			Destroy(this.gameObject, 1.1f);

			if (!isRewarded) {

				isRewarded = true;

				// Gold is reread from PlayerPrefs, not taken from the field, so rewards from
				// several soldiers dying add up instead of overwriting each other.
				gold = PlayerPrefs.GetInt ("gold");
				gold = gold + 5;
				txtGold.text = gold + "";

				PlayerPrefs.SetInt ("gold", gold);
			}
		
		}



		if (isFire) {

			FireDesant ();

		}

		// This runs after FireDesant, so for waypoint indices 2 to 6 its walk animation replaces
		// the fire animation set earlier in the frame.
		SoldierMoveWayPoint ();

		if (isDecreased) {

			// At 0.002 per frame a full bar of scale 1 lasts 500 frames.
			FillHealBar.transform.localScale -= new Vector3 (damageFire, 0f, 0f);

		}

		CheckSpeed (bb);

	}

	/// <summary>
	/// Freeze wins over ice: while bb.ismove is true the soldier stops whatever isShootIce says.
	/// </summary>
	void CheckSpeed(VirtualBoomBice bb){

		if (bb.ismove) {

			Ice_Block.SetActive (true);
			Speed = 0f;
		} else {

			Ice_Block.SetActive (false);

			if (isShootIce) {

				Speed = 0.3f;

			} else {

				Speed = 0.5f;
			}

		}
	
	}

	/// <summary>
	/// This fights only the first troop in the static list, which is shared by every soldier. At
	/// 0.001 per frame, a troop at full scale 1 lasts about 1000 frames.
	/// </summary>
	void FireDesant(){

		if (listOtherTroopsSoldier.Count > 0) {

			GameObject go = listOtherTroopsSoldier [0].gameObject;

			if (go != null) {

				if (go.gameObject.tag == "desantt") {

					DesantOurTroop troop = go.GetComponent<DesantOurTroop> ();
					SetAnimFollowAngle (angle);

					troop.HealthBarParent.SetActive (true);

					if (troop.CurrentHealth () > 0) {
						troop.DecreaseHealth (damage);
					}

					// Checked again after the hit, so the killing blow removes the troop in the
					// same frame; ismove false lets the soldier walk on, and isFire stays set so
					// the next listed troop is fought.
					if (troop.CurrentHealth () <= 0) {


						listOtherTroopsSoldier.Remove (listOtherTroopsSoldier [0].gameObject);

						troop.DeleteDesant();
						ismove = false;
					}
				}
			}
		}


		// Once no troop is left, the soldier faces down and ismove is cleared so it walks on;
		// isFire is cleared too, so this runs once and a stop at the route's end holds.
		if (listOtherTroopsSoldier.Count == 0) {

			SetAnimSoldierDown ();

			ismove = false;
			isFire = false;
		}
	
	}

	/// <summary>
	/// The angle comes from Atan2 of soldier minus troop. For a troop up and to the right at (1,1)
	/// from a soldier at (0,0), the vector is (-1,-1), giving -135 and fire right. Exactly 0, 90,
	/// -90 or 180 match no branch and leave the animation as it was.
	/// </summary>
	public void SetAnimFollowAngle(float angle){

		if (angle > 90 && angle < 180) {

			SetAnimSoldierFireRight ();
		}

		if (angle < 90 && angle > 0) {

			SetAnimSoldierFireLeft ();

		}

		if (angle < -90 && angle > -180) {

			SetAnimSoldierFireRight ();
		}

		if (angle < 0 && angle > -90) {

			SetAnimSoldierFireLeft ();
		}
	
	}

	/// <summary>
	/// Moves first, then tests arrival. Only one waypoint is advanced per frame.
	/// </summary>
	void SoldierMoveWayPoint(){
	
		if (!ismove) {
		
			SoldierMoveToward ();
		}


		if (Vector3.Distance (currentPoint.position, transform.position) < minDistance) {
		
			currentIndex++;

			// Past the last point the index wraps to 0 and ismove stops the soldier; with isFire
			// clear, nothing here starts it again.
			if (currentIndex > wayPoints.Length - 1) {
			
				currentIndex = 0;
				ismove = true;

			}



			currentPoint = wayPoints [currentIndex];

		}

		SetAnimFollowIndex (currentIndex);

	}

	/// <summary>
	/// Direction is flattened to the XY plane and normalized, so the step is Speed times deltaTime.
	/// At 0.5 and 60 fps it is about 0.0083, under twice minDistance, so it cannot jump across the
	/// 0.015 radius.
	/// </summary>
	void SoldierMoveToward(){

		var dir = currentPoint.transform.position - transform.position;
		dir.z = 0;

		var moveDir = dir.normalized * Time.deltaTime * Speed;
		moveDir.z = 0;

		transform.position += moveDir;
	}

	public float CurrentHealth(){

		return currenthealth;
	}

	/// <summary>
	/// The guard uses the cached value, so one hit can take the bar below zero.
	/// </summary>
	public void DecreaseHealth(float damage){

		if (currenthealth > 0) {

			FillHealBar.transform.localScale -= new Vector3 (damage, 0f, 0f);
		}
	}

	/// <summary>
	/// Destroys at once, unlike the delayed destroy in Update, but only when the cached health is
	/// already 0 or less.
	/// </summary>
	public void DeleteEnemy(){

		if (currenthealth <= 0) {
		
			Destroy (this.gameObject);

		}
	}

	/// <summary>
	/// Indices 0, 1 and above 6 set no walk state and keep the current animation; a dead soldier is
	/// forced back to the dead state each frame.
	/// </summary>
	private void SetAnimFollowIndex(int index){

		if (index == 2) {

			SetAnimSoldierLeft ();
		}

		if (index == 3) {

			SetAnimSoldierDown ();
		}

		if (index == 4) {

			SetAnimSoldierRight ();
		}

		if (index == 5) {

			SetAnimSoldierRight ();
		}

		if (index == 6) {

			SetAnimSoldierRight ();
		}

		if (currenthealth <= 0) {

			SetAnimSoldierDead ();
		}
	}


	/// <summary>
	/// These setters write all seven bools so the animator never sees two states at once.
	/// </summary>
	void SetAnimSoldierDown(){

		anim_soldier.SetBool ("soldierleft", false);
		anim_soldier.SetBool ("soldierright", false);
		anim_soldier.SetBool ("soldierup", false);
		anim_soldier.SetBool ("soldierdown", true);
		anim_soldier.SetBool ("soldierdead", false);
		anim_soldier.SetBool ("soldierfireleft", false);
		anim_soldier.SetBool ("soldierfireright", false);

	
	}
	void SetAnimSoldierUp(){

		anim_soldier.SetBool ("soldierleft", false);
		anim_soldier.SetBool ("soldierright", false);
		anim_soldier.SetBool ("soldierup", true);
		anim_soldier.SetBool ("soldierdown", false);
		anim_soldier.SetBool ("soldierdead", false);
		anim_soldier.SetBool ("soldierfireleft", false);
		anim_soldier.SetBool ("soldierfireright", false);


	}
	void SetAnimSoldierLeft(){

		anim_soldier.SetBool ("soldierleft", true);
		anim_soldier.SetBool ("soldierright", false);
		anim_soldier.SetBool ("soldierup", false);
		anim_soldier.SetBool ("soldierdown", false);
		anim_soldier.SetBool ("soldierdead", false);
		anim_soldier.SetBool ("soldierfireleft", false);
		anim_soldier.SetBool ("soldierfireright", false);


	}
	void SetAnimSoldierRight(){

		anim_soldier.SetBool ("soldierleft", false);
		anim_soldier.SetBool ("soldierright", true);
		anim_soldier.SetBool ("soldierup", false);
		anim_soldier.SetBool ("soldierdown", false);
		anim_soldier.SetBool ("soldierdead", false);
		anim_soldier.SetBool ("soldierfireleft", false);
		anim_soldier.SetBool ("soldierfireright", false);

	}

	public void SetAnimSoldierDead(){

		anim_soldier.SetBool ("soldierleft", false);
		anim_soldier.SetBool ("soldierright", false);
		anim_soldier.SetBool ("soldierup", false);
		anim_soldier.SetBool ("soldierdown", false);
		anim_soldier.SetBool ("soldierdead", true);
		anim_soldier.SetBool ("soldierfireleft", false);
		anim_soldier.SetBool ("soldierfireright", false);

	}

	void SetAnimSoldierFireLeft(){

		anim_soldier.SetBool ("soldierleft", false);
		anim_soldier.SetBool ("soldierright", false);
		anim_soldier.SetBool ("soldierup", false);
		anim_soldier.SetBool ("soldierdown", false);
		anim_soldier.SetBool ("soldierdead", false);
		anim_soldier.SetBool ("soldierfireleft", true);
		anim_soldier.SetBool ("soldierfireright", false);

	}

	void SetAnimSoldierFireRight(){

		anim_soldier.SetBool ("soldierleft", false);
		anim_soldier.SetBool ("soldierright", false);
		anim_soldier.SetBool ("soldierup", false);
		anim_soldier.SetBool ("soldierdown", false);
		anim_soldier.SetBool ("soldierdead", false);
		anim_soldier.SetBool ("soldierfireleft", false);
		anim_soldier.SetBool ("soldierfireright", true);

	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.gameObject.tag == "desantt") {

			// The vector points from the troop to the soldier and gives the angle FireDesant uses
			// for facing.
			vectorSoldierToDesant = gameObject.transform.position - other.transform.position;
			angle = Mathf.Atan2 (vectorSoldierToDesant.y, vectorSoldierToDesant.x) * Mathf.Rad2Deg;

			listOtherTroopsSoldier.Add (other.gameObject);

			DesantOurTroop troop = other.GetComponent<DesantOurTroop> ();

			// A troop with numberenemy above 2 is listed but not fought: the soldier keeps
			// walking. Otherwise it stops and fires.
			if (troop.numberenemy > 2) {

				ismove = false;
				isFire = false;

			} else {

				ismove = true;
				isFire = true;

			}
		
		}

		if (other.gameObject.tag == "EnemyJeep") {

			listJeep.Add (other.gameObject);
		}

		// Each entry starts a new 6 s coroutine, and the first to finish clears the burn even if a
		// later hit's coroutine is still waiting.
		if (other.gameObject.tag == "firegun1") {

			Fire_Block.SetActive (true);
			HealthBarParent.SetActive (true);
			StartCoroutine ("DisiableFireBlock");
			isDecreased = true;

		}

		if (other.gameObject.tag == "firegun1") {

			Fire_Block.SetActive (true);
			HealthBarParent.SetActive (true);
			StartCoroutine ("DisiableFireBlock");
			isDecreased = true;

		}

		if (other.gameObject.tag == "firegun2") {

			Fire_Block.SetActive (true);
			HealthBarParent.SetActive (true);
			StartCoroutine ("DisiableFireBlock");
			isDecreased = true;

		}

		if (other.gameObject.tag == "firegun3") {

			Fire_Block.SetActive (true);
			HealthBarParent.SetActive (true);
			StartCoroutine ("DisiableFireBlock");
			isDecreased = true;

		}

		if (other.gameObject.tag == "firegun4") {

			Fire_Block.SetActive (true);
			HealthBarParent.SetActive (true);
			StartCoroutine ("DisiableFireBlock");
			isDecreased = true;

		}

		if (other.gameObject.tag == "firegun5") {

			Fire_Block.SetActive (true);
			HealthBarParent.SetActive (true);
			StartCoroutine ("DisiableFireBlock");
			isDecreased = true;

		}

		if (other.gameObject.tag == "firegun6") {

			Fire_Block.SetActive (true);
			HealthBarParent.SetActive (true);
			StartCoroutine ("DisiableFireBlock");
			isDecreased = true;

		}


		// Entering any ice trigger sets the slow flag.
		if (other.gameObject.tag == "shootice") {

			isShootIce = true;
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


	}

	/// <summary>
	/// Leaving any one ice trigger clears the flag even while the soldier is still inside another.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){

		if (other.gameObject.tag == "shootice") {

			isShootIce = false;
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
	
	}

	/// <summary>
	/// Ends a burn 6 s after it started; at 60 fps that is 360 frames, or 0.72 off a bar of scale
	/// 1.
	/// </summary>
	IEnumerator DisiableFireBlock(){

		yield return new WaitForSeconds (6.0f);
		Fire_Block.SetActive (false);
		isDecreased = false;

	}



	/// <summary>
	/// Each call shifts the bar from where it stands, so repeated calls add up the offsets.
	/// </summary>
	private void SetPositionHealthBarParent(float angle){


		if(angle > 90 && angle < 180){

			HealthBarParent.transform.position= new Vector3(HealthBarParent.transform.position.x - 0.3f, HealthBarParent.transform.position.y);

		}

		if(angle < 90 && angle > 0){

			HealthBarParent.transform.position= new Vector3(HealthBarParent.transform.position.x + 0.35f, HealthBarParent.transform.position.y);


		}

		if(angle < -90 && angle > -180){

			HealthBarParent.transform.position= new Vector3(HealthBarParent.transform.position.x - 0.3f, HealthBarParent.transform.position.y);

		}

		if(angle < 0 && angle > -90){

			HealthBarParent.transform.position= new Vector3(HealthBarParent.transform.position.x + 0.35f, HealthBarParent.transform.position.y);

		}

	}

	/// <summary>
	/// These run on every physics step while overlapping. At 50 steps a second, ShotIce1 to 6 take
	/// 0.02 a second, 50 s to empty a bar of scale 1, while shootice takes 0.5 a second.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){

		if (other.gameObject.tag == "shootice") {

			HealthBarParent.SetActive (true);
			FillHealBar.transform.localScale -= new Vector3 (0.01f, 0f, 0f);
		}

		if (other.gameObject.tag == "ShotIce1") {

			HealthBarParent.SetActive (true);
			FillHealBar.transform.localScale -= new Vector3 (damageShootIce, 0f, 0f);
		}

		if (other.gameObject.tag == "ShotIce2") {

			HealthBarParent.SetActive (true);
			FillHealBar.transform.localScale -= new Vector3 (damageShootIce, 0f, 0f);
		}

		if (other.gameObject.tag == "ShotIce3") {

			HealthBarParent.SetActive (true);
			FillHealBar.transform.localScale -= new Vector3 (damageShootIce, 0f, 0f);
		}

		if (other.gameObject.tag == "ShotIce4") {

			HealthBarParent.SetActive (true);
			FillHealBar.transform.localScale -= new Vector3 (damageShootIce, 0f, 0f);
		}

		if (other.gameObject.tag == "ShotIce5") {

			HealthBarParent.SetActive (true);
			FillHealBar.transform.localScale -= new Vector3 (damageShootIce, 0f, 0f);
		}

		if (other.gameObject.tag == "ShotIce6") {

			HealthBarParent.SetActive (true);
			FillHealBar.transform.localScale -= new Vector3 (damageShootIce, 0f, 0f);
		}
	}
}
