using UnityEngine;

public class CreateEnemy : MonoBehaviour
{
    public GameObject Enemy;
    private int number;
    // Use this for initialization
    void Start()
    {
        // Calls CreateEnemy1 at once and then every 3 seconds, by method name, so renaming it
        // breaks the call.
        InvokeRepeating("CreateEnemy1",0f,3f);
    }

    // Update is called once per frame
    void Update()
    {
         
    }

     public  void CreateEnemy1()
    {
        number++;
        // The counter keeps rising, so only the first two calls spawn; later calls do nothing.
        if(number < 3)
        {
            Instantiate(Enemy, gameObject.transform.position, gameObject.transform.rotation);
        }
       
    }
}
