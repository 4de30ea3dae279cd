/*
 * Keeps a soldier figure in its dead pose by forcing soldierdead true and every move and fire bool
 * false.
 */
using UnityEngine;

public class SoldierVirtual : MonoBehaviour
{
    // Start is called before the first frame update
    private Animator anim_soldier_virtual;
    void Start()
    {
        anim_soldier_virtual = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        SetAnimSoldierDead();
    }
    /// <summary>
    /// Called from Update every frame, so any other script that sets these bools is overridden on
    /// the next frame.
    /// </summary>
    void SetAnimSoldierDead()
    {
        anim_soldier_virtual.SetBool("soldierleft",false);
        anim_soldier_virtual.SetBool("soldierright",false);
        anim_soldier_virtual.SetBool("soldierup",false);
        anim_soldier_virtual.SetBool("soldierdown",false);
        anim_soldier_virtual.SetBool("soldierdead",true);
         anim_soldier_virtual.SetBool("soldierfireleft",false);
        anim_soldier_virtual.SetBool("soldierfireright",false);
        
    }
}
