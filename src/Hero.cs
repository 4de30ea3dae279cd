using UnityEngine;

public class Hero : MonoBehaviour {
	
	Animator _anim;
	// Use this for initialization
	void Start () {
		
		InitializationValues();
	}
	
	void InitializationValues(){
		
		// Animator on the same object; Update relies on it being present.
		_anim = GetComponent <Animator> (); 
	}
	
	// Update is called once per frame
	void Update () {
		
		TestAnim ();
	}
	
			
			
	/// <summary>
	/// Keys are checked in order and each pose clears the other five bools, so with several keys
	/// held the last match wins: R and D together end in fireright. Releasing every key keeps the
	/// last pose, since nothing resets it.
	/// </summary>
	void TestAnim(){
		 
		// GetKey is true on every frame the key is held, so the pose is set again each frame.
		if(Input.GetKey(KeyCode.R)){
		
			Right();
		}

		if(Input.GetKey(KeyCode.L)){
			
			Left();
		}
		
		if(Input.GetKey(KeyCode.A)){
			
			FireLeft();
		}
		
		if(Input.GetKey(KeyCode.D)){
			
			FireRight();
		}
		
		if(Input.GetKey(KeyCode.U)){
			
			NormalLeft();
		}
		
		if(Input.GetKey(KeyCode.I)){
			
			NormalRight();
		}
	}
	
	/// <summary>
	/// Each pose method sets exactly one of the six bools true.
	/// </summary>
	void Right(){
		
		_anim.SetBool ("right",true);
		
 		_anim.SetBool ("left",false);
 		
 		_anim.SetBool ("fireright",false);
 		
 		_anim.SetBool ("fireleft",false);
 		
 		_anim.SetBool("normalright",false);
 		
 		_anim.SetBool("normalleft",false);

	}
	
	
	void Left(){
		
		_anim.SetBool ("right",false);
		
 		_anim.SetBool ("left",true);
 		
 		_anim.SetBool ("fireright",false);
 		
 		_anim.SetBool ("fireleft",false);
 		
 		_anim.SetBool("normalright",false);
 		
 		_anim.SetBool("normalleft",false);
	}
	
	void FireRight(){
		
		_anim.SetBool ("right",false);
		
 		_anim.SetBool ("left",false);
 		
 		_anim.SetBool ("fireright",true);
 		
 		_anim.SetBool ("fireleft",false);
 		
 		_anim.SetBool("normalright",false);
 		
 		_anim.SetBool("normalleft",false);
	}
	
	void FireLeft(){
	
		_anim.SetBool ("right",false);
		
 		_anim.SetBool ("left",false);
 		
 		_anim.SetBool ("fireright",false);
 		
 		_anim.SetBool ("fireleft",true);
 		
 		_anim.SetBool("normalright",false);
 		
 		_anim.SetBool("normalleft",false);
	}
	
	void NormalLeft(){
		
		_anim.SetBool ("right",false);
		
 		_anim.SetBool ("left",false);
 		
 		_anim.SetBool ("fireright",false);
 		
 		_anim.SetBool ("fireleft",false);
 		
 		_anim.SetBool("normalright",false);
 		
 		_anim.SetBool("normalleft",true);
	}
	
	void NormalRight(){
		
		_anim.SetBool ("right",false);
		
 		_anim.SetBool ("left",false);
 		
 		_anim.SetBool ("fireright",false);
 		
 		_anim.SetBool ("fireleft",false);
 		
 		_anim.SetBool("normalright",true);
 		
 		_anim.SetBool("normalleft",false);
	}
}
