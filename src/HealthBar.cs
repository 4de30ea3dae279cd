using UnityEngine;

public class HealthBar : MonoBehaviour {

	public Transform health;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
