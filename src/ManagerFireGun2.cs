/*
 * Drives a gun's Animator from keyboard input. Each frame TestAnim polls A, S, W, Z and N and
 * calls the matching setter, which sets its own animator bool true and the other four false, so
 * the controller sees a single active firing direction. If several keys are pressed in the same
 * frame, they are handled in order and the last one checked wins.
 */
using UnityEngine;

public class ManagerFireGun2 : MonoBehaviour {

	private Animator anim_firegun;
	// Use this for initialization
	void Start () {
		anim_firegun=this.gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		TestAnim();
	}
	void TestAnim()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			AnimFireLeftTop();
		}
		if(Input.GetKeyDown(KeyCode.S))
		{
			AnimFireLeftDown();
		}
		if(Input.GetKeyDown(KeyCode.W))
		{
			AnimFireRightTop();
		}
		if(Input.GetKeyDown(KeyCode.Z))
		{
			AnimFireRightDown();
		}
		if(Input.GetKeyDown(KeyCode.N))
		{
			AnimFireNormal();
		}
	}
	void AnimFireLeftTop()
	{
		// Each setter writes all five parameters, so switching direction needs no prior reset. The
		// names must match the Animator controller's bool parameters exactly.
		anim_firegun.SetBool("fglefttop",true);
		anim_firegun.SetBool("fgleftdown",false);
		anim_firegun.SetBool("fgrighttop",false);
		anim_firegun.SetBool("fgrightdown",false);
		anim_firegun.SetBool("fgnormal",false);
	}
	void AnimFireLeftDown()
	{
		anim_firegun.SetBool("fglefttop",false);
		anim_firegun.SetBool("fgleftdown",true);
		anim_firegun.SetBool("fgrighttop",false);
		anim_firegun.SetBool("fgrightdown",false);
		anim_firegun.SetBool("fgnormal",false);
	}
	void AnimFireRightTop()
	{
		anim_firegun.SetBool("fglefttop",false);
		anim_firegun.SetBool("fgleftdown",false);
		anim_firegun.SetBool("fgrighttop",true);
		anim_firegun.SetBool("fgrightdown",false);
		anim_firegun.SetBool("fgnormal",false);
	}
	void AnimFireRightDown()
	{
		anim_firegun.SetBool("fglefttop",false);
		anim_firegun.SetBool("fgleftdown",false);
		anim_firegun.SetBool("fgrighttop",false);
		anim_firegun.SetBool("fgrightdown",true);
		anim_firegun.SetBool("fgnormal",false);
	}
	void AnimFireNormal()
	{
		anim_firegun.SetBool("fglefttop",false);
		anim_firegun.SetBool("fgleftdown",false);
		anim_firegun.SetBool("fgrighttop",false);
		anim_firegun.SetBool("fgrightdown",false);
		anim_firegun.SetBool("fgnormal",true);
	}
}
