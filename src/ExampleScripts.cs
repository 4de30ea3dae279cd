using UnityEngine;

public class ExampleScripts : MonoBehaviour
{
    public Transform target;
    public float Speed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins 1.2 degrees about z on every frame, so the speed of rotation depends on frame
        // rate; target and Speed are not used.
        gameObject.transform.localEulerAngles += new Vector3(0, 0, 1.2f);

    }
}
