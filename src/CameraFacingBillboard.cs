using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    private Camera m_Camera;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged MainCamera with a Camera when this starts.
        m_Camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); // lấy tham chiếu tới camera
    }

    // Update is called once per frame
    void Update()
    {   // xoay đối tượng cùng hướng với camera
        // Copies the camera's forward and up, so the object faces the same way as the camera
        // rather than toward its position.
        transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward, m_Camera.transform.rotation * Vector3.up);
    }
}
