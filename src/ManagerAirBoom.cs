using UnityEngine;

public class ManagerAirBoom : MonoBehaviour {
	public GameObject ManagerUI;
	ManagerUI2 ui;
	// Use this for initialization
	void Start () {
		// Caches the ManagerUI2 component from the assigned object; the field stays null if that
		// object has no ManagerUI2.
		ui = ManagerUI.GetComponent<ManagerUI2>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
