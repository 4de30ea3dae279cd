using UnityEngine;
using UnityEngine.UI;

public class CircleProgressBar : MonoBehaviour
{
    public Image CircleImage;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Fill grows by 0.1 per second, so an empty bar fills in about 10 seconds; Image clamps
        // fillAmount to 0..1.
        CircleImage.fillAmount += Time.deltaTime * 0.1f;
    }
}
