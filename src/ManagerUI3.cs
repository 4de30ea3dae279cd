/*
 * Handles pause, resume, quit, restart and level-complete buttons, plus music and sound toggles.
 * Pausing freezes time with Time.timeScale 0 and silences the AudioListener; resume and the quit
 * and restart buttons put timeScale back to 1. The "mute" PlayerPrefs key is the shared sound
 * setting: if it exists, the listener stays silent on resume, and the sound buttons add or delete
 * it. Most buttons play the first AudioSource on this object as a click sound, so one must be
 * attached.
 */
using UnityEngine;
using UnityEngine.UI;
public class ManagerUI3 : MonoBehaviour {
	public float Speed;
	public float SpeedRocket;
	public Image Image_Pause;
	public Button ButtonMusic;
	public Button ButtonMusicX;
	public Button Button_X;
	public Button ButtonQuit;
	public Button ButtonRestart;
	public Button ButtonSound;
	public Button ButtonSoundX;

	private GameObject pn;
	private AudioSource[] audiobutton;

	int barrels;

	// Use this for initialization
	void Start () {
		audiobutton = gameObject.GetComponents<AudioSource>();
		// GameObject.Find returns only active objects, so the panel must be active at scene start
		// for pn to be set. It is then hidden until the game is paused.
		pn = GameObject.Find("GameOverPanel");
		if(pn != null)
		{
			pn.gameObject.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void PauseGame(){
		audiobutton[0].Play();
		// With timeScale at 0, movement scaled by deltaTime and WaitForSeconds coroutines halt
		// until it is reset.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Image_Pause.gameObject.SetActive(true);
		if(pn != null)
		{
			pn.gameObject.SetActive(true);
		}

	}
	public void ExitPB()
	{
		audiobutton[0].Play();
		Image_Pause.gameObject.SetActive(false);
		if(pn != null)
		{
			pn.gameObject.SetActive(false);
		}
		Time.timeScale=1;
		// Only the key's presence matters. ClickButtonSound stores "off", but any stored value
		// would mute.
		if(!PlayerPrefs.HasKey("mute"))
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
	public void Quit(){
		audiobutton[0].Play();
		Application.LoadLevel("MapScene");
		Time.timeScale = 1;
		
	}
	public void Quit2()
	{
		audiobutton[0].Play();
		Time.timeScale = 1;
		Application.LoadLevel("MapScene");
	}
	
	public void Restart()
	{
		audiobutton[0].Play();
		AudioListener.volume = 1;
		// Restart costs 10 barrels when at least 10 are saved. With fewer the count is left
		// unchanged, and with no key nothing is charged; the level loads in every case.
		if(PlayerPrefs.HasKey("barrels"))
		{
			barrels = PlayerPrefs.GetInt("barrels");
			if(barrels >=10)
			{
				barrels=barrels-10;
				PlayerPrefs.SetInt("barrels",barrels);
			}
			else
			{
				print("het dau");
			}
		}
		Application.LoadLevel("Map1V2");	
		Time.timeScale=1.0f;
		
	}
	
	public void RestartMap2()
	{
		Application.LoadLevel("Map2");
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}
	public void RestartMap3()
	{
		Application.LoadLevel("Map3");
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}
	public void RestartMap4()
	{
		Application.LoadLevel("Map4");
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}
	public void RestartMap5()
	{
		Application.LoadLevel("Map5");
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}
	public void RestartMap6()
	{
		Application.LoadLevel("Map6");
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}
	public void RestartMap7()
	{
		Application.LoadLevel("Map7");
		AudioListener.volume = 1;
		Time.timeScale = 1;
	}
	public void ClickButtonMucsicMap2(){
		// These music toggles use the static _audio arrays of MainCameraMap2 or TestCamera,
		// stopping or playing their first entry.
		MainCameraMap2._audio[0].Stop();
		ButtonMusicX.gameObject.SetActive(true);
	}
	public void ClickButtonMusicXMap2()
	{
		MainCameraMap2._audio[0].Play();
		ButtonMusic.gameObject.SetActive(true);
		ButtonMusicX.gameObject.SetActive(false);
	}

	public void ClickButtonMusic(){
		TestCamera._audio[0].Stop();
		ButtonMusicX.gameObject.SetActive(true);
	}
	public void ClickButtonMusicMap3(){
		MainCameraMap2._audio[0].Stop();
		ButtonMusicX.gameObject.SetActive(true);
	}
	public void ClickButtonMusicX()
	{
		ButtonMusic.gameObject.SetActive(true);
		ButtonMusicX.gameObject.SetActive(false);
		TestCamera._audio[0].Play();
	}
	public void ClickButtonSound()
	{
		ButtonSoundX.gameObject.SetActive(true);
		PlayerPrefs.SetString("mute","off");
	}
	public void ClickButtonSoundX()
	{
		ButtonSound.gameObject.SetActive(true);
		ButtonSoundX.gameObject.SetActive(false);
		PlayerPrefs.DeleteKey("mute");

	}
	public void ButtonContinueMap1()
	{
		// Each continue button saves its own key set to the map's number (map3 stores 3) and then
		// loads MapScene.
		PlayerPrefs.SetInt("map1",1);
		Application.LoadLevel("MapScene");
	}
	
	public void ButtonContinuteMap2()
	{
		PlayerPrefs.SetInt("map2",2);
		Application.LoadLevel("MapScene");
	}
	public void ButtonContinuteMap3()
	{
		PlayerPrefs.SetInt("map3",3);
		Application.LoadLevel("MapScene");
	}
	public void ButtonContinuteMap4()
	{
		PlayerPrefs.SetInt("map4",4);
		Application.LoadLevel("MapScene");
	}
	public void ButtonContinuteMap5()
	{
		PlayerPrefs.SetInt("map5",5);
		Application.LoadLevel("MapScene");
	}
	public void ButtonContinuteMap6()
	{
		PlayerPrefs.SetInt("map6",6);
		Application.LoadLevel("MapScene");
	}
	public void ButtonContinuteMap7()
	{
		PlayerPrefs.SetInt("map7",7);
		Application.LoadLevel("MapScene");
	}
}
