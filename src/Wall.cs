/*
 * Counts enemies that reach this trigger and shows the count in txt_Health. When the count equals
 * the ran value on RandomOurTroops, it awards one troop, re-shows btnCreateEnemy with its radial
 * fill reset, and starts the count again from zero. Update refills the button at 0.1 per second,
 * so a fill going from 0 to 1 takes ten seconds.
 */
using UnityEngine;
using UnityEngine.UI;


public class Wall : MonoBehaviour {
	private int numberenemy;
	public Text txt_Health;
	public GameObject RandomOutTroop;
	public Button btnCreateEnemy;
	public Text NumberTrouser;
	private int troops;

	void Start()
	{
		btnCreateEnemy.gameObject.GetComponent<Image>().fillAmount=0;
		btnCreateEnemy.gameObject.GetComponent<Image>().fillMethod=Image.FillMethod.Radial360;


	}


	void Update() 
	{
		btnCreateEnemy.gameObject.GetComponent<Image>().fillAmount+=Time.deltaTime*0.1f;
	}

	void OnTriggerEnter2D( Collider2D other )
	{
		if( other.gameObject.tag == "enemy")
		{
			// ran is read on every hit, so a change to it takes effect on the next enemy.
			int RandomOut=RandomOutTroop.GetComponent<RandomOurTroops>().ran;


			numberenemy=numberenemy+1;
			txt_Health.text=numberenemy+string.Empty;
			Destroy(other.gameObject);
			// The test is for equality. A count that has already passed a lowered ran keeps rising
			// until it wraps around.
			if(numberenemy==RandomOut)
			{
				troops=troops+1;
				// The display is fixed at "/5". Nothing here stops troops from going beyond 5.
				NumberTrouser.text=troops+"/5";
				btnCreateEnemy.gameObject.SetActive(true);
				btnCreateEnemy.gameObject.GetComponent<Image>().fillAmount=0.0f;
				numberenemy=0;
			}
		}
		
	}
}
