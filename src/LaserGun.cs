/*
 * Drives a laser turret that tracks enemies inside its 2D trigger and, every five seconds, fires
 * at the one that entered first. Trigger enter and exit callbacks add and remove enemies by tag in
 * _listEnemy, while OnTriggerStay2D and a timed sweep drop those that are dead or destroyed. Each
 * shot picks whichever of four corner points lies nearest the target, sets the matching animator
 * pose, draws a short red line from that corner to the enemy and applies damage through the
 * component that tag implies. A coroutine then hides the beam and returns the pose to normal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class LaserGun : MonoBehaviour {
    private Animator _anim;
    /// <summary>
    /// Four corner points the beam can start from; CalDistance compares the target's distance to
    /// each and fires from the nearest. All four are read on every shot, so each must be assigned.
    /// </summary>
    public GameObject lefttop;
    public GameObject leftdown;
    public GameObject righttop;
    public GameObject rightdown;
    /// <summary>
    /// Distances from the latest target to each corner, overwritten by every CalDistance call and
    /// read only within it.
    /// </summary>
    float lefttopDistance;
    float leftdownDistance;
    float righttopDistance;
    float rightdownDistance;
    private LineRenderer _lineRenderer;
    /// <summary>
    /// Enemies currently in range, in the order they entered; index 0 is the next target. It is
    /// public, but InitializationValues replaces it with a fresh list at Start.
    /// </summary>
    public List<GameObject> _listEnemy;
    /// <summary>
    /// Damage per shot for every tracked tag except tank, tankm and cyberman, which use the three
    /// fields below.
    /// </summary>
    public float _damageAll;
    public float damageTank;
    public float damageTankm;
    public float damageCyberman;
    private AudioSource _audio;
    void Start() {
        InitializationValues();
        // FireEnemy runs every 5 s and ClearListEnemy every 8 s, which drops destroyed enemies.
        InvokeRepeating("FireEnemy", 0.0f, 5f);
        InvokeRepeating("ClearListEnemy", 0.0f, 8.0f);
    }
    /// <summary>
    /// Caches the Animator, LineRenderer and AudioSource on this object. Start calls it before the
    /// InvokeRepeating calls, so these are set before the first FireEnemy, which runs with zero
    /// delay.
    /// </summary>
    void InitializationValues() {
        _anim = GetComponent<Animator>();
        _listEnemy = new List<GameObject>();
        _lineRenderer = GetComponent<LineRenderer>();
        _lineRenderer.SetWidth(0.05f, 0.05f);
        _lineRenderer.material.color = Color.red;
        _audio = GetComponent<AudioSource>();
    }
    void Update() {
        TestAnim();
    }
    /// <summary>
    /// Unity's == treats a destroyed object as null, which is what lets this predicate catch
    /// enemies destroyed while still listed.
    /// </summary>
    void ClearListEnemy() {
        _listEnemy.RemoveAll(e => e == null);
    }
    /// <summary>
    /// Takes one shot at _listEnemy[0]. Every tag except tank is removed from the list after a hit,
    /// whether or not the enemy survived, so the next call moves on to the next enemy. A tank stays
    /// at the front and is hit again every five seconds until OnTriggerStay2D sees its health at or
    /// below zero and removes it.
    /// </summary>
    void FireEnemy() {
        // The whole shot is skipped while the turret object is inactive in the hierarchy, so
        // nothing fires and the pose is left as it is.
        if (gameObject.activeInHierarchy) {
            if (_listEnemy.Count > 0) {
                var enemy = _listEnemy[0].gameObject;
                if (enemy != null) {
                    // The sound plays before any health check, so it is heard even when the target
                    // is already at zero health and takes no damage.
                    _audio.Play();
                    // These are separate if blocks rather than else-if, but a GameObject has a
                    // single tag, so at most one branch runs. Each branch aims first, then damages
                    // only a target whose health is above zero.
                    if (enemy.gameObject.tag == "doctor") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        DoctorEnemy _doctorEnemy = enemy.GetComponent<DoctorEnemy>();
                        if (_doctorEnemy.CurrentHealth() > 0) {
                            _doctorEnemy.DecreasedHealth(_damageAll);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "soldier") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        MoveEnemy _soldierEnemy = enemy.GetComponent<MoveEnemy>();
                        if (_soldierEnemy.CurrentHealth() > 0) {
                            _soldierEnemy.DecreaseHealth(_damageAll);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "soldier2") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        Soldier2Parent _soldier2Enemy = enemy.GetComponent<Soldier2Parent>();
                        if (_soldier2Enemy.CurrentHealth() > 0) {
                            _soldier2Enemy.DecreasedHealth(_damageAll);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "soldiermap2") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        SoldierParentMap2 _soldierMap2Enemy = enemy.GetComponent<SoldierParentMap2>();
                        if (_soldierMap2Enemy.CurrentHealth() > 0) {
                            _soldierMap2Enemy.DecreaseHealth(_damageAll);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "moto") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        MotoParent _motoEnemy = enemy.GetComponent<MotoParent>();
                        if (_motoEnemy.CurrentHealth() > 0) {
                            _motoEnemy.DecreasedHealth(_damageAll);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "EnemyJeep") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        JeepMoveWayPoint _enemyJeep = enemy.GetComponent<JeepMoveWayPoint>();
                        if (_enemyJeep.CurrentHealth() > 0) {
                            _enemyJeep.DecreaseHealth(_damageAll);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "tankm") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        JeepMoveWayPoint _tankm = enemy.GetComponent<JeepMoveWayPoint>();
                        if (_tankm.CurrentHealth() > 0) {
                            // Shows the health bar on the first hit. Tankm and cyberman use the
                            // same JeepMoveWayPoint component as EnemyJeep but take their own
                            // damage values.
                            _tankm.HealbarParent.SetActive(true);
                            _tankm.DecreaseHealth(damageTankm);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "cyberman") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        JeepMoveWayPoint _cyberman = enemy.GetComponent<JeepMoveWayPoint>();
                        if (_cyberman.CurrentHealth() > 0) {
                            _cyberman.HealbarParent.SetActive(true);
                            _cyberman.DecreaseHealth(damageCyberman);
                            _listEnemy.Remove(enemy.gameObject);
                        }
                    }
                    if (enemy.gameObject.tag == "tank") {
                        CalDistance(righttop, rightdown, lefttop, leftdown, enemy);
                        // There is no Remove here, so the tank keeps the front slot and every
                        // enemy behind it waits until the tank dies or leaves range.
                        TankControll _tank = enemy.GetComponent<TankControll>();
                        if (_tank.CurrentHealth() > 0) {
                            _tank.HealthBarParent.SetActive(true);
                            _tank.DecreasedHealth(damageTank);
                        }
                    }
                }
            } else {
                // With nothing in range the turret returns to its idle pose.
                SetAnimNormal();
            }
        }
    }
    /// <summary>
    /// Fires the beam from whichever corner is strictly nearest the enemy. Example: distances
    /// righttop 3, rightdown 5, lefttop 4 and leftdown 6 make only the first condition true, so the
    /// beam runs from righttop to the enemy. If the two smallest distances are equal, no branch
    /// matches, so that shot draws no beam and changes no pose, though the caller still applies
    /// damage.
    /// </summary>
    void CalDistance(GameObject righttop, GameObject rightdown, GameObject lefttop, GameObject leftdown, GameObject enemy) {
        righttopDistance = Vector3.Distance(righttop.transform.position, enemy.transform.position);
        rightdownDistance = Vector3.Distance(rightdown.transform.position, enemy.transform.position);
        lefttopDistance = Vector3.Distance(lefttop.transform.position, enemy.transform.position);
        leftdownDistance = Vector3.Distance(leftdown.transform.position, enemy.transform.position);
        if (righttopDistance < rightdownDistance && righttopDistance < lefttopDistance && righttopDistance < leftdownDistance) {
            SetAnimRightTop();
            GetComponent<LineRenderer>().enabled = true;
            _lineRenderer.SetPosition(0, righttop.transform.position);
            _lineRenderer.SetPosition(1, enemy.transform.position);
            // Hides the beam 0.2 s later and resets the pose 1 s after that, 1.2 s after the shot,
            // well inside the 5 s firing interval.
            StartCoroutine(SetAnimLaserNormal());
        }
        if (rightdownDistance < righttopDistance && rightdownDistance < lefttopDistance && rightdownDistance < leftdownDistance) {
            SetAnimRightDown();
            GetComponent<LineRenderer>().enabled = true;
            _lineRenderer.SetPosition(0, rightdown.transform.position);
            _lineRenderer.SetPosition(1, enemy.transform.position);
            StartCoroutine(SetAnimLaserNormal());
        }
        if (lefttopDistance < righttopDistance && lefttopDistance < rightdownDistance && lefttopDistance < leftdownDistance) {
            SetAnimLeftTop();
            GetComponent<LineRenderer>().enabled = true;
            _lineRenderer.SetPosition(0, lefttop.transform.position);
            _lineRenderer.SetPosition(1, enemy.transform.position);
            StartCoroutine(SetAnimLaserNormal());
        }
        if (leftdownDistance < righttopDistance && leftdownDistance < rightdownDistance && leftdownDistance < lefttopDistance) {
            SetAnimLeftDown();
            GetComponent<LineRenderer>().enabled = true;
            _lineRenderer.SetPosition(0, leftdown.transform.position);
            _lineRenderer.SetPosition(1, enemy.transform.position);
            StartCoroutine(SetAnimLaserNormal());
        }
    }
    IEnumerator SetAnimLaserNormal() {
        yield return new WaitForSeconds(0.2f);
        GetComponent<LineRenderer>().enabled = false;
        yield return new WaitForSeconds(1);
        SetAnimNormal();
    }
    /// <summary>
    /// Debug control called every frame from Update: holding N, A, S, W or Z forces a pose. If
    /// several keys are held, the last matching call in this order wins for that frame.
    /// </summary>
    void TestAnim() {
        if (Input.GetKey(KeyCode.N)) {
            SetAnimNormal();
        }
        if (Input.GetKey(KeyCode.A)) {
            SetAnimLeftTop();
        }
        if (Input.GetKey(KeyCode.S)) {
            SetAnimRightTop();
        }
        if (Input.GetKey(KeyCode.W)) {
            SetAnimRightDown();
        }
        if (Input.GetKey(KeyCode.Z)) {
            SetAnimLeftDown();
        }
    }
    /// <summary>
    /// Each SetAnim method sets exactly one of the five animator bools to true and the rest to
    /// false, so the animator is never asked for two poses at once.
    /// </summary>
    void SetAnimNormal() {
        _anim.SetBool("normal", true);
        _anim.SetBool("lefttop", false);
        _anim.SetBool("leftdown", false);
        _anim.SetBool("righttop", false);
        _anim.SetBool("rightdown", false);
    }
    void SetAnimRightTop() {
        _anim.SetBool("normal", false);
        _anim.SetBool("lefttop", false);
        _anim.SetBool("leftdown", false);
        _anim.SetBool("righttop", true);
        _anim.SetBool("rightdown", false);
    }
    void SetAnimRightDown() {
        _anim.SetBool("normal", false);
        _anim.SetBool("lefttop", false);
        _anim.SetBool("leftdown", false);
        _anim.SetBool("righttop", false);
        _anim.SetBool("rightdown", true);
    }
    void SetAnimLeftTop() {
        _anim.SetBool("normal", false);
        _anim.SetBool("lefttop", true);
        _anim.SetBool("leftdown", false);
        _anim.SetBool("righttop", false);
        _anim.SetBool("rightdown", false);
    }
    void SetAnimLeftDown() {
        _anim.SetBool("normal", false);
        _anim.SetBool("lefttop", false);
        _anim.SetBool("leftdown", true);
        _anim.SetBool("righttop", false);
        _anim.SetBool("rightdown", false);
    }
    /// <summary>
    /// List.Add keeps duplicates, so an object whose trigger enter fires twice before it exits is
    /// listed twice.
    /// </summary>
    void AddListLaser(string tags, Collider2D other, List<GameObject> list) {
        if (other.gameObject.tag == tags) {
            list.Add(other.gameObject);
        }
    }
    void RemoveListLaser(string tags, Collider2D other, List<GameObject> list) {
        if (other.gameObject.tag == tags) {
            list.Remove(other.gameObject);
        }
    }
    /// <summary>
    /// Runs each physics step for every collider still inside the trigger and drops enemies whose
    /// health has reached zero or below. This stops dead enemies being chosen as targets even
    /// before they leave or are destroyed. Tank and soldier are read through the currentHealth
    /// field, the other tags through CurrentHealth().
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "tank") {
            TankControll _tank = other.GetComponent<TankControll>();
            if (_tank.currentHealth <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "soldier") {
            MoveEnemy _soldier = other.GetComponent<MoveEnemy>();
            if (_soldier.currentHealth <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "soldier2") {
            Soldier2Parent _soldier2 = other.GetComponent<Soldier2Parent>();
            if (_soldier2.CurrentHealth() <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "soldiermap2") {
            SoldierParentMap2 _soldierMap2 = other.GetComponent<SoldierParentMap2>();
            if (_soldierMap2.CurrentHealth() <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "moto") {
            MotoParent _moto = other.GetComponent<MotoParent>();
            if (_moto.CurrentHealth() <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "EnemyJeep") {
            JeepMoveWayPoint _jeep = other.GetComponent<JeepMoveWayPoint>();
            if (_jeep.CurrentHealth() <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "tankm") {
            JeepMoveWayPoint _tankm = other.GetComponent<JeepMoveWayPoint>();
            if (_tankm.CurrentHealth() <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "cyberman") {
            JeepMoveWayPoint _cyberman = other.GetComponent<JeepMoveWayPoint>();
            if (_cyberman.CurrentHealth() <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
        if (other.gameObject.tag == "doctor") {
            DoctorEnemy _doctor = other.GetComponent<DoctorEnemy>();
            if (_doctor.CurrentHealth() <= 0) {
                _listEnemy.Remove(other.gameObject);
            }
        }
    }
    /// <summary>
    /// Only these nine tags are tracked, and any other collider entering the trigger is ignored.
    /// The call order does not matter because at most one tag can match.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        AddListLaser("doctor", other, _listEnemy);
        AddListLaser("soldier", other, _listEnemy);
        AddListLaser("moto", other, _listEnemy);
        AddListLaser("EnemyJeep", other, _listEnemy);
        AddListLaser("soldier2", other, _listEnemy);
        AddListLaser("tank", other, _listEnemy);
        AddListLaser("soldiermap2", other, _listEnemy);
        AddListLaser("tankm", other, _listEnemy);
        AddListLaser("cyberman", other, _listEnemy);
    }
    /// <summary>
    /// List.Remove takes out only the first matching entry.
    /// </summary>
    void OnTriggerExit2D(Collider2D other) {
        RemoveListLaser("doctor", other, _listEnemy);
        RemoveListLaser("soldier", other, _listEnemy);
        RemoveListLaser("moto", other, _listEnemy);
        RemoveListLaser("EnemyJeep", other, _listEnemy);
        RemoveListLaser("soldier2", other, _listEnemy);
        RemoveListLaser("tank", other, _listEnemy);
        RemoveListLaser("soldiermap2", other, _listEnemy);
        RemoveListLaser("tankm", other, _listEnemy);
        RemoveListLaser("cyberman", other, _listEnemy);
    }
}
