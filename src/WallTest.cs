/*
 * Keeps the player's lives and a running enemy counter in PlayerPrefs, and turns them into defeat
 * or victory screens and a star and coin reward for each map. Start hides the panels and images,
 * caches their animators, resets "life" to 20 and deletes "number". OnTriggerEnter2D charges one
 * life and decrements "number" for each enemy that touches the wall. Update polls these keys every
 * frame. Lives at or below zero lead to defeat. On wave 8, a "number" equal to one of seven map
 * totals leads to victory, and the remaining life picks the star tier and the coin value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WallTest : MonoBehaviour {
	
	public Text txtCoint;
	public Text txtLife;
	/// <summary>
	/// A working copy of the "life" pref. Update reloads it every frame, so the stored value always
	/// wins over this field.
	/// </summary>
	private int life;
	private int coint;
	public Image Image_Defeat;
	public Image Image_Victory;
	public Image ImageStart1;
	public Image ImageStart2;
	public Image ImageStart3;
	/// <summary>
	/// Both panel references come from a lookup by name in Start and stay null if no object with
	/// that name exists.
	/// </summary>
	private GameObject pnDefeat;
	private GameObject pnVictory;
	private int wave;
	/// <summary>
	/// Mirrors the "number" pref, which counts down from zero and so holds a negative value once
	/// enemies arrive.
	/// </summary>
	private int numberEnemy;
	private Animator anim_img_victory;
	private Animator anim_start1;
	private Animator anim_start2;
	private Animator anim_start3;
	private Animator anim_defeat;
	private AudioSource _audio;
	private int play1lan;
	void Start () {
		// GameObject.Find only returns active objects, so each panel is found here while it is
		// still active and then hidden. Looking it up again later would return null.
		CheckPanelDefeat();
		CheckPanelVictory();
		CheckImageVictory();
		CheckImageDefeat();
		// GetComponent also works on the inactive images, so caching the animators after hiding
		// them is fine.
		GetAnimatorAll();
		SetLife();
		// Without the key, GetInt("number") reads as 0, so the first enemy to reach the wall
		// stores -1.
		PlayerPrefs.DeleteKey("number");
		play1lan=0;
		_audio=GetComponent<AudioSource>();
	}

	void CheckImageVictory()
	{
		Image_Victory.gameObject.SetActive(false);
	}

	void CheckImageDefeat()
	{
		Image_Defeat.gameObject.SetActive(false);
	}
	void GetAnimatorAll()
	{
		anim_img_victory=Image_Victory.gameObject.GetComponent<Animator>();
		anim_start1=ImageStart1.GetComponent<Animator>();
		anim_start2=ImageStart2.GetComponent<Animator>();
		anim_start3=ImageStart3.GetComponent<Animator>();
		anim_defeat=Image_Defeat.GetComponent<Animator>();
	}


	void CheckPanelDefeat()
	{
		pnDefeat=GameObject.Find("Panel_Defeat");
		if(pnDefeat!=null)
		{
			pnDefeat.gameObject.SetActive(false);
		}
	}
	void CheckPanelVictory()
	{
		pnVictory=GameObject.Find("Panel_Victory");
		if(pnVictory!=null)
		{
			pnVictory.gameObject.SetActive(false);
		}
		else
		{

			// Only the victory panel logs a missing object. A missing defeat panel passes
			// silently.
			print("panel null");
		}
	}
	/// <summary>
	/// Both branches leave life at 20 in the field and in the "life" key. The first branch only
	/// deletes an older value before writing.
	/// </summary>
	void SetLife()
	{
		if(PlayerPrefs.HasKey("life"))
		{
			PlayerPrefs.DeleteKey("life");
			life=20;
			PlayerPrefs.SetInt("life",life);
		}
		else
		{
			life=20;
			PlayerPrefs.SetInt("life",life);
		}
	}
	// Update is called once per frame
	void Update () {
		life=PlayerPrefs.GetInt("life");
		// This branch runs again on every frame while life is at or below zero. Because
		// WaitForSeconds uses scaled time, coroutines started after the pause at timeScale 0 never
		// resume, and only the first one reaches its end.
		if(life<=0)
		{
			txtLife.text=0+string.Empty;
			Image_Defeat.gameObject.SetActive(true);
		
			pnDefeat.gameObject.SetActive(true);
			StartCoroutine(SetAnimImageDefeat());
			// This mutes every sound in the scene through the global listener volume, and nothing
			// here restores it.
			AudioListener.volume = 0;
		}
		else if(PlayerPrefs.HasKey("wave") && PlayerPrefs.HasKey("number"))
		{
		
			wave=PlayerPrefs.GetInt("wave");
			numberEnemy=PlayerPrefs.GetInt("number");
			life=PlayerPrefs.GetInt("life");
			
			// Each map is recognised on wave 8 by its own total, and the coint key number follows
			// the same order: -50 gives 1, -65 gives 2, -85 gives 3, -101 gives 4, -115 gives 5,
			// -150 gives 6 and -172 gives 7. The condition stays true while the value is
			// unchanged, so the branch repeats every frame.
			if(wave==8 && numberEnemy==-50)
			{

				ActiveImageVictory();

				// This counter keeps climbing on every victory frame. Playing only when it equals
				// 1 starts the sound a single time per scene load; that win's reward is then
				// unpaid, for the map screen to add once.
				play1lan++;
				if(play1lan==1)
				{
					_audio.Play();
					PlayerPrefs.DeleteKey("paid1");
				}
				
				// Star tiers by life: 16 to 20 gives three stars and 150 coins, 11 to 15 gives two
				// stars and 100, and 10 or below gives one star and 50. For example, life 15 gets
				// two stars. Life above 20 matches no tier. Life of 0 or less never gets here,
				// because the defeat branch is tested first.
				if(life>15 && life <=20)
				{
					Win3StartMap1();
					
				}
				
				if(life>10 && life <=15)
				{
					Win2StartMap1();
				}
				
				if(life<=10)
				{
					
					Win1StartMap1();
				}
				
				
				
				
				
			}

			// This repeats the map-1 block with "paid2" and the map-2 rewards. Each total is a
			// distinct value, so at most one of these separate ifs can match in a frame.
			if(wave==8 && numberEnemy==-65)
			{
				play1lan++;
				if(play1lan==1)
				{
					_audio.Play();
					PlayerPrefs.DeleteKey("paid2");
				}
				ActiveImageVictory();
				
				if(life>15 && life <=20)
				{
					Win3StartMap2();
					
				}
				
				if(life>10 && life <=15)
				{
					Win2StartMap2();
				}
				
				if(life<=10)
				{
					
					Win1StartMap2();
				}
				
				
				
				
				
			}
			
			// The map-3 block: same steps, with "paid3".
			if(wave==8 && numberEnemy==-85)
			{
				play1lan++;
				if(play1lan==1)
				{
					_audio.Play();
					PlayerPrefs.DeleteKey("paid3");
				}
				ActiveImageVictory();
				
				if(life>15 && life <=20)
				{
					Win3StartMap3();
					
				}
				
				if(life>10 && life <=15)
				{
					Win2StartMap3();
				}
				
				if(life<=10)
				{
					
					Win1StartMap3();
				}
				
				
				
				
				
			}
			
			// The map-4 block, with "paid4".
			if(wave==8 && numberEnemy==-101)
			{
				play1lan++;
				if(play1lan==1)
				{
					_audio.Play();
					PlayerPrefs.DeleteKey("paid4");
				}
				ActiveImageVictory();
				
				if(life>15 && life <=20)
				{
					Win3StartMap4();
					
				}
				
				if(life>10 && life <=15)
				{
					Win2StartMap4();
				}
				
				if(life<=10)
				{
					
					Win1StartMap4();
				}
				
				
				
				
				
			}
			
			// The map-5 block, with "paid5".
			if(wave==8 && numberEnemy==-115)
			{
				play1lan++;
				if(play1lan==1)
				{
					_audio.Play();
					PlayerPrefs.DeleteKey("paid5");
				}
				ActiveImageVictory();
				
				if(life>15 && life <=20)
				{
					Win3StartMap5();
					
				}
				
				if(life>10 && life <=15)
				{
					Win2StartMap5();
				}
				
				if(life<=10)
				{
					
					Win1StartMap5();
				}
				
				
				
				
				
			}
			
			// The map-6 block, with "paid6".
			if(wave==8 && numberEnemy==-150)
			{
				play1lan++;
				if(play1lan==1)
				{
					_audio.Play();
					PlayerPrefs.DeleteKey("paid6");
				}
				ActiveImageVictory();
				
				if(life>15 && life <=20)
				{
					Win3StartMap6();
					
				}
				
				if(life>10 && life <=15)
				{
					Win2StartMap6();
				}
				
				if(life<=10)
				{
					
					Win1StartMap6();
				}
				
				
				
				
				
			}
			
			// The map-7 block, with "paid7".
			if(wave==8 && numberEnemy==-172)
			{
				play1lan++;
				if(play1lan==1)
				{
					_audio.Play();
					PlayerPrefs.DeleteKey("paid7");
				}
				ActiveImageVictory();
				
				if(life>15 && life <=20)
				{
					Win3StartMap7();
					
				}
				
				if(life>10 && life <=15)
				{
					Win2StartMap7();
				}
				
				if(life<=10)
				{
					
					Win1StartMap7();
				}
				
				
				
				
				
			}
			
		}
	}
	/// <summary>
	/// This uses pnVictory as found in Start. It is called every frame of a victory, so the
	/// animation coroutine is started again each time.
	/// </summary>
	void ActiveImageVictory()
	{
		Image_Victory.gameObject.SetActive(true);
		
		pnVictory.SetActive(true);
	
		StartCoroutine(SetAnimVictoryNormal());

		
	}
	void Active3Start()
	{
		ImageStart1.gameObject.SetActive(true);
		ImageStart2.gameObject.SetActive(true);
		ImageStart3.gameObject.SetActive(true);
		
	}
	
	void Active2Start()
	{
		ImageStart1.gameObject.SetActive(true);
		ImageStart2.gameObject.SetActive(true);
		ImageStart3.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// A single star shows only the middle image, ImageStart2, not the first one.
	/// </summary>
	void Active1Start()
	{
		ImageStart1.gameObject.SetActive(false);
		ImageStart2.gameObject.SetActive(true);
		ImageStart3.gameObject.SetActive(false);
		
	}
	//Win map1
	void Win3StartMap1()
	{
		Active3Start();
		StartCoroutine(SetAnim3Start());
		coint=150;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint1",coint);

	}
	
	void Win2StartMap1()
	{
		Active2Start();
		StartCoroutine(SetAnim2Start());
		
		
		coint=100;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint1",coint);
		
	}
	
	void Win1StartMap1()
	{
		Active1Start();
		StartCoroutine(SetAnim1Start());
		coint=50;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint1",coint);
	}
	//map2
	void Win3StartMap2()
	{
		Active3Start();
		StartCoroutine(SetAnim3Start());
		coint=150;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint2",coint);
		
	}
	
	void Win2StartMap2()
	{
		Active2Start();
		StartCoroutine(SetAnim2Start());
		
		
		coint=100;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint2",coint);
		
	}
	
	void Win1StartMap2()
	{
		Active1Start();
		StartCoroutine(SetAnim1Start());
		coint=50;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint2",coint);
	}
	//map3
	void Win3StartMap3()
	{
		Active3Start();
		StartCoroutine(SetAnim3Start());
		coint=150;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint3",coint);
		
	}
	
	void Win2StartMap3()
	{
		Active2Start();
		StartCoroutine(SetAnim2Start());
		
		
		coint=100;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint3",coint);
		
	}
	
	void Win1StartMap3()
	{
		Active1Start();
		StartCoroutine(SetAnim1Start());
		coint=50;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint3",coint);
	}
	//map4
	void Win3StartMap4()
	{
		Active3Start();
		StartCoroutine(SetAnim3Start());
		coint=150;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint4",coint);
		
	}
	
	void Win2StartMap4()
	{
		Active2Start();
		StartCoroutine(SetAnim2Start());
		
		
		coint=100;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint4",coint);
		
	}
	
	void Win1StartMap4()
	{
		Active1Start();
		StartCoroutine(SetAnim1Start());
		coint=50;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint4",coint);
	}
	//map5
	void Win3StartMap5()
	{
		Active3Start();
		StartCoroutine(SetAnim3Start());
		coint=150;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint5",coint);
		
	}
	
	void Win2StartMap5()
	{
		Active2Start();
		StartCoroutine(SetAnim2Start());
		
		
		coint=100;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint5",coint);
		
	}
	
	void Win1StartMap5()
	{
		Active1Start();
		StartCoroutine(SetAnim1Start());
		coint=50;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint5",coint);
	}
	//map6
	void Win3StartMap6()
	{
		Active3Start();
		StartCoroutine(SetAnim3Start());
		coint=150;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint6",coint);
		
	}
	
	void Win2StartMap6()
	{
		Active2Start();
		StartCoroutine(SetAnim2Start());
		
		
		coint=100;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint6",coint);
		
	}
	
	void Win1StartMap6()
	{
		Active1Start();
		StartCoroutine(SetAnim1Start());
		coint=50;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint6",coint);
	}
	
	
	//map7
	void Win3StartMap7()
	{
		Active3Start();
		StartCoroutine(SetAnim3Start());
		coint=150;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint7",coint);
		
	}
	
	void Win2StartMap7()
	{
		Active2Start();
		StartCoroutine(SetAnim2Start());
		
		
		coint=100;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint7",coint);
		
	}
	
	void Win1StartMap7()
	{
		Active1Start();
		StartCoroutine(SetAnim1Start());
		coint=50;
		txtCoint.text=coint+string.Empty;
		PlayerPrefs.SetInt("coint7",coint);
	}
	
	/// <summary>
	/// Every listed tag applies the same penalty. The player loses one life, the new total is
	/// stored and shown, the enemy is handed to Recycle, and "number" drops by one. Each check is a
	/// separate if, but an object has only one tag, so it pays once.
	/// </summary>
	void OnTriggerEnter2D( Collider2D other )
	{
		if( other.gameObject.tag == "EnemyJeep" )
		{
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			// The counter is re-read from the pref rather than taken from the field, so a change
			// written since the last frame is kept. A missing key reads as 0, so after Start's
			// delete the result is -1.
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		
		if(other.gameObject.tag == "tankm")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="cyberman")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="airship")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="soldier")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="soldiermap2")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="soldier2")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="moto")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="tank")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="doctor")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="helicopter")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="ship")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}
		
		if(other.gameObject.tag=="dron")
		{
			
			life=life-1;
			PlayerPrefs.SetInt("life",life);
			txtLife.text=life+string.Empty;
			other.Recycle();
			numberEnemy=PlayerPrefs.GetInt("number");
			numberEnemy=numberEnemy-1;
			PlayerPrefs.SetInt("number",numberEnemy);
		}

	}
	/// <summary>
	/// This runs the defeat animation and then sets Time.timeScale to 0, which freezes physics,
	/// scaled timers and further WaitForSeconds calls.
	/// </summary>
	IEnumerator SetAnimImageDefeat()
	{
		yield return new WaitForSeconds(0.35f);
		anim_defeat.SetBool("isRun",false);
		anim_defeat.SetBool("isNormal",true);
		Time.timeScale=0;
	}
	
	/// <summary>
	/// About 0.2 seconds after the victory image appears, its animator switches from the entry
	/// state to the idle state.
	/// </summary>
	IEnumerator SetAnimVictoryNormal()
	{

		yield return new WaitForSeconds(0.2f);
		anim_img_victory.SetBool("isVictory",false);
		anim_img_victory.SetBool("isVictoryNormal",true);
	}
	
	/// <summary>
	/// All three star animators move to their idle state after 0.35 seconds, matching the three
	/// images that Active3Start shows.
	/// </summary>
	IEnumerator SetAnim3Start()
	{
		yield return new WaitForSeconds(0.35f);
		anim_start1.SetBool("start1",false);
		anim_start1.SetBool("start1normal",true);
		
		anim_start2.SetBool("start2",false);
		anim_start2.SetBool("start2normal",true);
		
		anim_start3.SetBool("start3",false);
		anim_start3.SetBool("start3normal",true);
	}
	/// <summary>
	/// Only the first two star animators move here, matching Active2Start.
	/// </summary>
	IEnumerator SetAnim2Start()
	{

		yield return new WaitForSeconds(0.3f);
		anim_start1.SetBool("start1",false);
		anim_start1.SetBool("start1normal",true);
		
		anim_start2.SetBool("start2",false);
		anim_start2.SetBool("start2normal",true);
		
	
	}
	
	/// <summary>
	/// Only anim_start2 moves here, because Active1Start shows just the middle image.
	/// </summary>
	IEnumerator SetAnim1Start()
	{

		yield return new WaitForSeconds(0.3f);
		anim_start2.SetBool("start2",false);
		anim_start2.SetBool("start2normal",true);
	
		
		
	}
	
}
