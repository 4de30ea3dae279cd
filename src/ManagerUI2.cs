/*
 * Runs the wave timer and wave launching for a level. Update fills CirclePb while isRunCircle is
 * false. When the fill reaches 1, the first inactive object in listWay is activated, the counter
 * and the "wave" pref advance, and the controls are hidden until EnableBrownSkull restores them 18
 * seconds later. ActiveWave is the manual path: it advances click, activates the matching wave
 * through CheckClick, and awards gold in CheckCircle by how little of the circle had filled. click
 * counts waves launched by both paths, and after the eighth the controls stay hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class ManagerUI2 : MonoBehaviour {

	public Button BrownSkull;
	public Image CirclePb;
	public Image Up;
	public Image ImageFuelParent;
	public float Speed;
	public GameObject Wave1;
	public GameObject Wave2;
	public GameObject Wave3;
	public GameObject Wave4;
	public GameObject Wave5;
	public GameObject Wave6;
	public GameObject Wave7;
	public GameObject Wave8;

	public GameObject VirtualLand2;
	private AudioSource []audiobutton;
	int click;

	public GameObject Icon_x;
	public Text txtWave ;
	int gold;
	public Text txtGold ;
	public Text txtFuel;

	private bool isRunCircle;
	private AudioSource audio_wave;
	List<GameObject> listWay;

	private Animator anim_fuel;
	// Use this for initialization
	void Start () {
		click = 0;

		// The HUD shows waves launched out of a fixed total of 8, matching the eight wave objects
		// added in AddListWay.
		txtWave.text = click +"/" + "8";
		audiobutton = gameObject.GetComponents<AudioSource>();
		listWay = new List<GameObject>();
		AddListWay();
		// GetComponent picks a single AudioSource for the wave sound, while audiobutton holds
		// every AudioSource on this object.
		audio_wave = gameObject.GetComponent<AudioSource>();
		anim_fuel = ImageFuelParent.GetComponent<Animator>();
		ImageFuelParent.gameObject.SetActive(false);
			
	}
	void AddListWay()
	{
		listWay.Add(Wave1);
		listWay.Add(Wave2);
		listWay.Add(Wave3);
		listWay.Add(Wave4);
		listWay.Add(Wave5);
		listWay.Add(Wave6);
		listWay.Add(Wave7);
		listWay.Add(Wave8);
	}
	// Update is called once per frame
	void Update () {
	
		if(!isRunCircle)
		{
			CirclePb.fillAmount+=Time.deltaTime * Speed;
		}
		// Exact equality works because Image.fillAmount is clamped to 1, so the accumulated value
		// settles on 1.0 once it would overshoot.
		if(CirclePb.fillAmount == 1)
		{
			for(int i=0;i< listWay.Count;i++)
			{		
				// Waves are taken in list order, skipping ones already active, and the break
				// limits this to one launch per full circle.
				if(!listWay[i].activeInHierarchy)
				{
					if(!audio_wave.isPlaying)
					{
						audio_wave.PlayDelayed(2);
					}
					else
					{
						audio_wave.Stop();
					}

					isRunCircle = true;
					click++;
					txtWave.text = click +"/" + "8";
					listWay[i].SetActive(true);
					// Resetting the fill stops this branch from firing again next frame.
					// isRunCircle also halts filling until EnableBrownSkull clears it.
					CirclePb.fillAmount=0;
					DisableBrownSkull();
					StartCoroutine(EnableBrownSkull());

					PlayerPrefs.SetInt("wave",click);
					break;
				}
			}
		}
		
	}
	void DisableBrownSkull()
	{
		BrownSkull.gameObject.SetActive(false);
		CirclePb.gameObject.SetActive(false);
		Up.gameObject.SetActive(false);
	}
	IEnumerator VisiableButtonBoom()
	{
		yield return new WaitForSeconds(1f);
		

	}
	private void ActiveSoundWave()
	{
		if(!audio_wave.isPlaying)
		{
			audio_wave.PlayDelayed(2);
		}
		else
		{
			audio_wave.Stop();
		}
	}
	void CheckCircle(){
		// Earlier launches pay more. A fill of 0.9 adds 2 gold, 0.5 falls in (0.4, 0.6] and adds
		// 9, and 0.1 adds 16; a fill of exactly 1 matches no branch.
		if(CirclePb.fillAmount > 0.8 && CirclePb.fillAmount < 1)
		{
			ImageFuelParent.gameObject.SetActive(true);
			// Gold is reloaded from PlayerPrefs so the reward adds to the saved total. The current
			// field value serves as the default only when no "gold" key exists yet.
			gold = PlayerPrefs.GetInt("gold",gold);
			gold += 2;
			txtGold.text = gold + "";
			txtFuel.text = 2 + "";
			PlayerPrefs.SetInt("gold",gold);
			StartCoroutine(SetAnimFuelNormal());
		}
		else if(CirclePb.fillAmount <= 0.8 && CirclePb.fillAmount >0.6 )
		{
			ImageFuelParent.gameObject.SetActive(true);
			gold = PlayerPrefs.GetInt("gold",gold);
			gold += 6;
			txtGold.text = gold + "";
			txtFuel.text = 6 + "";
			PlayerPrefs.SetInt("gold",gold);
			StartCoroutine(SetAnimFuelNormal());
		}
		else if(CirclePb.fillAmount <= 0.6 && CirclePb.fillAmount > 0.4 )
		{
			ImageFuelParent.gameObject.SetActive(true);
			gold = PlayerPrefs.GetInt("gold",gold);
			gold += 9;
			txtGold.text = gold + "";
			txtFuel.text = 9 + "";
			PlayerPrefs.SetInt("gold",gold);
			StartCoroutine(SetAnimFuelNormal());
		}
		else if(CirclePb.fillAmount <= 0.4 && CirclePb.fillAmount >0.2 )
		{
			ImageFuelParent.gameObject.SetActive(true);
			gold = PlayerPrefs.GetInt("gold",gold);
			gold += 12;
			txtGold.text = gold + "";
			txtFuel.text = 12 + "";
			PlayerPrefs.SetInt("gold",gold);
			StartCoroutine(SetAnimFuelNormal());
		}
		else if(CirclePb.fillAmount <= 0.2)
		{
			ImageFuelParent.gameObject.SetActive(true);
			gold = PlayerPrefs.GetInt("gold",gold);
			gold += 16;
			txtGold.text = gold + "";
			txtFuel.text = 16 + "";
			PlayerPrefs.SetInt("gold",gold);
			StartCoroutine(SetAnimFuelNormal());
		}
	}
	/// <summary>
	/// A click value outside 1 to 8 activates nothing, but it is still saved as "wave" at the end.
	/// </summary>
	void CheckClick(int click)
	{
		if(click ==1)
		{
			listWay[0].SetActive(true);
			ActiveSoundWave();
			// CheckCircle runs before the fill is reset, because the reward depends on the fill
			// reached at the moment of launch.
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		if(click ==2)
		{
			listWay[1].SetActive(true);
			ActiveSoundWave();
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		if(click ==3)
		{
			listWay[2].SetActive(true);
			ActiveSoundWave();
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		if(click ==4)
		{
			listWay[3].SetActive(true);
			ActiveSoundWave();
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		if(click == 5)
		{
			listWay[4].SetActive(true);
			ActiveSoundWave();
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		if(click == 6)
		{
			listWay[5].SetActive(true);
			ActiveSoundWave();
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		if(click == 7)
		{
			listWay[6].SetActive(true);
			ActiveSoundWave();
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		if(click == 8)
		{
			listWay[7].SetActive(true);
			ActiveSoundWave();
			CheckCircle();
			isRunCircle = true;
			CirclePb.fillAmount = 0;
		}
		PlayerPrefs.SetInt("wave",click);
	}
	public void ActiveWave()
	{
		click++;
		BrownSkull.gameObject.SetActive(false);
		CirclePb.gameObject.SetActive(false);
		Up.gameObject.SetActive(false);
		StartCoroutine(EnableBrownSkull());
		CheckClick(click);
		txtWave.text =click +"/" + "8";
	}
	IEnumerator EnableBrownSkull()
	{
		
		yield return new WaitForSeconds(18);
		Up.gameObject.SetActive(true);
		BrownSkull.gameObject.SetActive(true);
		CirclePb.gameObject.SetActive(true);
		isRunCircle = false;
		// After the eighth wave the controls are hidden again right after being shown, so no
		// further wave can be started from them.
		if(click == 8){
			DisableBrownSkull();
		}
	}
	IEnumerator SetAnimFuelNormal()
	{
		// The fuel reward popup stays visible for 1.4 seconds.
		yield return new WaitForSeconds(1.4f);
		ImageFuelParent.gameObject.SetActive(false);
	}
}
