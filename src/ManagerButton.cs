using UnityEngine;

public class ManagerButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void QuickApp()
	{
		// Application.Quit has no effect in the editor and on some platforms.
		Application.Quit();
	}
}
