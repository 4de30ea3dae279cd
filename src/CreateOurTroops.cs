using System;
using UnityEngine;

public class CreateOurTroops : MonoBehaviour
{
    public GameObject OurTroop;
    public GameObject[] Point;

    // Use this for initialization
    void Start()
    {
        // Runs once, two seconds after Start, so one troop appears in all.
        Invoke("Create", 2f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Create()
    {
        // Integer Range excludes the upper bound, so index is 0, 1 or 2; Point needs at least
        // three entries.
        int index = UnityEngine.Random.Range(0, 3);
        Instantiate(OurTroop, Point[index].gameObject.transform.position, Point[index].transform.rotation);
    }
}
