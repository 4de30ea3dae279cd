/*
 * On each left click, moves the Virtual marker to the clicked world point and places Boombice at
 * height 6 above it. Once a click lands on a collider tagged "Virtual", Boombice glides toward the
 * last clicked point at 5 units per second.
 */
using UnityEngine;

public class BoomBice : MonoBehaviour
{
    private Vector3 pos;
    public GameObject Virtual;
    public GameObject Boombice;
    public GameObject VirtualLand;
    private float Speed;

    private bool ismove;
    // Use this for initialization
    void Start()
    {
        Speed = 5.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            VirtualLand.SetActive(true);
            pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Flattens the point onto the 2D plane, because the converted point carries the
            // camera's depth.
            pos.z = 0;
            RaycastHit2D hit = Physics2D.Raycast(pos, Vector3.zero);
            Virtual.gameObject.transform.position = pos;
            Boombice.transform.position = new Vector3(pos.x, 6f, pos.z);
            Boombice.SetActive(true);
            if (hit.collider != null)
            {
                if (hit.transform.tag == "Virtual")
                {
                    ismove = true;
                }
            }
        }
        if (ismove)
        {
            Boombice.transform.position = Vector3.MoveTowards(Boombice.transform.position, pos, Time.deltaTime * Speed);

        }

    }
}
