/*
 * Spawns a random number of Character copies here: CreateEnemy hides Brownskull and the button,
 * picks the count, and starts a timer calling CreateChacracter.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RandomOurTroops : MonoBehaviour {
    public GameObject Character;
    public GameObject Brownskull;
    private int number;
    public Text txt1;
    public Text txt2;
    public Button btnCreateEnemy;
    public Text txt_time_create;
    public int ran;
    private bool create = true;

    void Start () {
    }

    void Update () {
    }

    public void CreateChacracter()
    {
        if (create) {
            Instantiate (Character, gameObject.transform.position, gameObject.transform.rotation);
            number++;
            // After ran copies, later timer calls do nothing and number resets.
            if (number >= ran) {
                create = false;
                number = 0;
            }
        }
    }

    public void CreateEnemy(){
        Brownskull.SetActive (false);
        create = true;
        // The integer overload excludes 8, so ran is 1 to 7.
        ran = Random.Range (1, 8);
        print ("random:"+ran);
        // The first spawn is immediate, then one every 2 seconds; for example, ran 3 spawns at 0,
        // 2 and 4 seconds.
        InvokeRepeating ("CreateChacracter", 0, 2);
        btnCreateEnemy.gameObject.SetActive (false);
    }

}
