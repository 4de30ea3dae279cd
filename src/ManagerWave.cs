/*
 * Releases up to eight wave objects in order from a countdown ring. CirclePb1 fills by Speed each
 * frame, and when it is full the first inactive entry of listWave is activated. The count is then
 * shown as n/8 and saved under the PlayerPrefs key "wave". ClickButtonBrowkull1 releases the next
 * wave while the ring is still filling and adds gold under the PlayerPrefs key "gold", more the
 * emptier the ring was. isRunCircle pauses the ring after each wave until EnableBrownSkull, 25
 * seconds later, restores Browkull1 and resumes filling. Start must run InitializationValues
 * before Update reads listWave and _audio.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ManagerWave : MonoBehaviour {

    public GameObject Browkull1, Browkull2;
    public Image CirclePb1, CirlcePb2,Up1;
    public GameObject Up2, Up3;
    public Image ImageFuelParent;
    public Text txtWave, txtGold, txtFuel;
    public float Speed;
    private int click;
    bool isRunCircle;
    int gold;
    //Manager wave.
    public GameObject Wave1, Wave2, Wave3, Wave4, Wave5, Wave6, Wave7, Wave8;
    List<GameObject> listWave;
    AudioSource [] _audio;
    // Use this for initialization
    void Start () {
        InitializationValues();
    }
	
	// Update is called once per frame
	void Update () {
        // The ring fills only while no wave is pending, so it stops after a release until
        // EnableBrownSkull clears isRunCircle.
        if (!isRunCircle)
        {
            if (CirclePb1 != null)
            {
                CirclePb1.fillAmount += Time.deltaTime * Speed;
            }
            else { print("CirclePb1 is null!"); }
        }
        // fillAmount is clamped to 1, so the equality holds once the ring completes.
        if (CirclePb1 != null && CirclePb1.fillAmount == 1.0f) {
            // Activates the first inactive wave and then breaks, so at most one wave is released
            // per frame. If all eight are already active, nothing happens and the ring stays full.
            for (int i = 0; i < listWave.Count; i++) {
                if (listWave[i].activeInHierarchy == false) {
                    // Toggles the wave sound: it starts two seconds later if it is silent and
                    // stops if it is playing. _audio needs at least two AudioSources on this
                    // object.
                    if (!_audio[1].isPlaying)
                    {
                        _audio[1].PlayDelayed(2);
                    }
                    else {
                        _audio[1].Stop();
                    }
                    isRunCircle = true;
                    click++;
                    txtWave.text = click + "/8";
                    listWave[i].SetActive(true);
                    CirclePb1.fillAmount = 0;
                    // Hides Browkull1 now, and the coroutine started next brings it back after 25
                    // seconds.
                    DisableBrownSkull();
                    StartCoroutine(EnableBrownSkull());
                    Up2.gameObject.SetActive(false);
                    CheckUp3False();
                    PlayerPrefs.SetInt("wave", click);
                    break;
                }
            }
        }
    }

    void CheckUp3True() {
        if (Up3 != null)
        {
            Up3.SetActive(true);
        }
    }

    void CheckUp3False()
    {
        if (Up3 != null)
        {
            Up3.SetActive(false);
        }
    }

    /// <summary>
    /// Must run before Update, which reads listWave and _audio. _audio holds every AudioSource on
    /// this GameObject.
    /// </summary>
    void InitializationValues() {
        listWave = new List<GameObject>();
        AddList();
        click = 0;
        if (txtWave != null)
        {
            txtWave.text = click + "/8";
        }
        else { print("txtWave is null!"); }
        _audio = GetComponents<AudioSource>();
    }

    void AddList() {
        listWave.Add(Wave1);
        listWave.Add(Wave2);
        listWave.Add(Wave3);
        listWave.Add(Wave4);
        listWave.Add(Wave5);
        listWave.Add(Wave6);
        listWave.Add(Wave7);
        listWave.Add(Wave8);
    }

    /// <summary>
    /// Releases the next wave on a tap. It advances the same counter Update uses, so both paths
    /// share the n/8 count.
    /// </summary>
    public void ClickButtonBrowkull1()
    {
        click++;
        txtWave.text = click + "/8";
        CheckClick(click);
        Browkull1.SetActive(false);
        StartCoroutine(EnableBrownSkull());
    }

    /// <summary>
    /// After 25 seconds it re-shows Browkull1 and resumes the ring. Up2 appears from wave 4 and Up3
    /// from wave 5; for example, with click at 5 both are shown. At wave 8 the button, Up2 and Up3
    /// are all hidden.
    /// </summary>
    IEnumerator EnableBrownSkull() {
        yield return new WaitForSeconds(25);
        Browkull1.gameObject.SetActive(true);
        isRunCircle = false;
        if (click > 3) {
            #region Active Human Logo.
            Up2.gameObject.SetActive(true);
            #endregion
        }
        if (click > 4) {
            CheckUp3True();
        }
        if (click == 8)
        {
            DisableBrownSkull();
            #region Deactive Human Logo.
            Up2.gameObject.SetActive(false);
            #endregion
            CheckUp3False();
        }
    }

    void ActiveSoundWave() {
        if (!_audio[1].isPlaying)
        {
            _audio[1].PlayDelayed(2);
        }
        else
        {
            _audio[1].Stop();
        }
    }

    IEnumerator SetAnimFuelNormal() {
        yield return new WaitForSeconds(1.2f);
        ImageFuelParent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Pays gold by the ring's current fill: above 0.8 (below 1) gives 2, above 0.6 gives 6, above
    /// 0.4 gives 9, above 0.2 gives 12, and 0.2 or less gives 16. For example, a fill of 0.5 adds
    /// 9. At exactly 1 no band matches and nothing is paid.
    /// </summary>
    void CheckCircle() {
        if (CirclePb1.fillAmount > 0.8 && CirclePb1.fillAmount < 1)
        {
            ImageFuelParent.gameObject.SetActive(true);
            // Reads the stored gold, falling back to the field's value, then adds to it and writes
            // it back so the balance persists.
            gold = PlayerPrefs.GetInt("gold", gold);
            gold = gold + 2;
            txtGold.text = gold + "";
            txtFuel.text = 2 + "";
            PlayerPrefs.SetInt("gold", gold);
            // Hides the fuel popup 1.2 seconds after it is shown.
            StartCoroutine(SetAnimFuelNormal());
        }
        else if (CirclePb1.fillAmount <= 0.8 && CirclePb1.fillAmount > 0.6)
        {
            ImageFuelParent.gameObject.SetActive(true);
            gold = PlayerPrefs.GetInt("gold", gold);
            gold = gold + 6;
            txtGold.text = gold + "";
            txtFuel.text = 6 + "";
            PlayerPrefs.SetInt("gold", gold);
            StartCoroutine(SetAnimFuelNormal());
        }
        else if (CirclePb1.fillAmount <= 0.6 && CirclePb1.fillAmount > 0.4)
        {
            ImageFuelParent.gameObject.SetActive(true);
            gold = PlayerPrefs.GetInt("gold", gold);
            gold = gold + 9;
            txtGold.text = gold + "";
            txtFuel.text = 9 + "";
            PlayerPrefs.SetInt("gold", gold);
            StartCoroutine(SetAnimFuelNormal());
        }
        else if (CirclePb1.fillAmount <= 0.4 && CirclePb1.fillAmount > 0.2)
        {
            ImageFuelParent.gameObject.SetActive(true);
            gold = PlayerPrefs.GetInt("gold", gold);
            gold = gold + 12;
            txtGold.text = gold + "";
            txtFuel.text = 12 + "";
            PlayerPrefs.SetInt("gold", gold);
            StartCoroutine(SetAnimFuelNormal());
        }
        else if (CirclePb1.fillAmount <= 0.2)
        {
            ImageFuelParent.gameObject.SetActive(true);
            gold = PlayerPrefs.GetInt("gold", gold);
            gold = gold + 16;
            txtGold.text = gold + "";
            txtFuel.text = 16 + "";
            PlayerPrefs.SetInt("gold", gold);
            StartCoroutine(SetAnimFuelNormal());
        }
    }
    /// <summary>
    /// Activates listWave[click - 1] for counts 1 to 8, and any other count only saves "wave". From
    /// wave 5 on Up2 is hidden, and from wave 6 on Up3 is hidden as well.
    /// </summary>
    void CheckClick(int click) {
        if (click == 1)
        {
            listWave[0].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            // CheckCircle has to run before the fill is zeroed, because it pays by the current
            // fill. Zeroing first would make every early release pay the 16 band.
            CheckCircle();
            CirclePb1.fillAmount = 0;
        }
        if (click == 2)
        {
            listWave[1].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            CheckCircle();
            CirclePb1.fillAmount = 0;
        }
        if (click == 3)
        {
            listWave[2].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            CheckCircle();
            CirclePb1.fillAmount = 0;
        }
        if (click == 4)
        {
            listWave[3].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            CheckCircle();
            CirclePb1.fillAmount = 0;
        }
        if (click == 5)
        {
            listWave[4].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            CheckCircle();
            CirclePb1.fillAmount = 0;
            //Deactive Human
            Up2.gameObject.SetActive(false);
        }
        if (click == 6)
        {
            listWave[5].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            CheckCircle();
            CirclePb1.fillAmount = 0;
            Up2.gameObject.SetActive(false);
            CheckUp3False();
        }
        if (click == 7)
        {
            listWave[6].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            CheckCircle();
            CirclePb1.fillAmount = 0;
            Up2.gameObject.SetActive(false);
            CheckUp3False();
        }

        if (click == 8)
        {
            listWave[7].SetActive(true);
            ActiveSoundWave();
            isRunCircle = true;
            CheckCircle();
            CirclePb1.fillAmount = 0;
            CheckUp3False();
            Up2.gameObject.SetActive(false);
        }
        // The count is saved even when it falls outside 1 to 8.
        PlayerPrefs.SetInt("wave", click);
    }

    void DisableBrownSkull() {
        Browkull1.gameObject.SetActive(false);
    }
}
