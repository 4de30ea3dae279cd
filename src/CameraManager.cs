/*
 * Moves this object vertically while the left mouse button is held. Each frame the pointer is
 * turned into a world point and compared with the point from the frame before; a vertical jump of
 * more than 0.3 units moves the object against the drag at speed, inside rough y limits.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public float speed;
    public GameObject Manager_Button_Icon;
    Vector3 previousPos1;
    Vector3 currentPos1;
   
    /// <summary>
    /// Counts the frames the button has been held; it goes back to 0 on release.
    /// </summary>
    int heldFrames;//bien chi so lần chạm
    void Start()
    {
        speed = 8;
    }
    void MoveCamera()
    {
        if (Input.GetMouseButton(0))
        {
            heldFrames++;
            previousPos1 = currentPos1;
            Vector3 screenpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            currentPos1 = screenpos; 
            // From the fifth held frame on. At the first frame of a new press, previousPos1 still
            // holds the last point of the previous drag.
            if (heldFrames > 4)
            {
                // Pointer moved down, so the object moves up, but only while y is below -0.15. The
                // check comes before the move, so y can pass the limit by one step.
                if (previousPos1.y - currentPos1.y > 0.3)
                {
                    if (transform.position.y < -0.15)
                    {
                        transform.gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
                    }
                }
                if (currentPos1.y - previousPos1.y > 0.3)
                {
                    if (transform.position.y > -5.1)
                    {
                        transform.gameObject.transform.Translate(Vector3.down * speed * Time.deltaTime);
                    }
                }
               
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            heldFrames = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        this.MoveCamera();
    }
    
}
