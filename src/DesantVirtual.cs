/*
 * Keeps the Animator on this object in the dead state by setting desantdead true and the other
 * seven bools false on every frame.
 */
using UnityEngine;
public class DesantVirtual : MonoBehaviour
{
    Animator anim_virtualdesant;
    public GameObject Desant;
    // Use this for initialization
    void Start ()
    {
        anim_virtualdesant = gameObject.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update ()
    {
       if(Input.GetKeyDown(KeyCode.I))
        {
            SetAnimDesantVirtualDead();
        }
        // Called every frame, so the dead state is reapplied even if another script changes these
        // bools.
        SetAnimDesantVirtualDead();
	}
    public void SetAnimDesantVirtualDead()
    {
        anim_virtualdesant.SetBool("desantleft", false);
        anim_virtualdesant.SetBool("desantdead", true);
        anim_virtualdesant.SetBool("desantfireleft", false);
        anim_virtualdesant.SetBool("desantfireright", false);
        anim_virtualdesant.SetBool("desantup", false);
        anim_virtualdesant.SetBool("desantdown", false);
        anim_virtualdesant.SetBool("desantnothing", false);
        anim_virtualdesant.SetBool("desantright", false);
    }
}
