/*
 * Runs the title screen. It starts this object's AudioSource at full listener volume and fills the
 * ImagePB bar by Speed each frame. Once the bar is full it swaps the bar and frame for ButtonPlay,
 * and ClickButtonPlay loads MapScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ManagerUIMain : MonoBehaviour {

    public Image ImagePB;
    public Image ImageFrame;
    public Button ButtonPlay;
    public float Speed;
    public GameObject Logo;
    Animator anim;
    AudioSource audio_main;
    // Use this for initialization
    void Start()
    {
        anim = Logo.GetComponent<Animator>();
        audio_main = this.gameObject.GetComponent<AudioSource>();
        audio_main.Play();
        AudioListener.volume = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        ImagePB.fillAmount += Time.deltaTime * Speed;
        // Image.fillAmount is clamped to 1, so exact equality is reached once the bar fills.
        if (ImagePB.fillAmount == 1.0f)
        {
            ImageFrame.gameObject.SetActive(false);
            ImagePB.gameObject.SetActive(false);
            ButtonPlay.gameObject.SetActive(true);
        }
        // A new coroutine starts every frame, and each one sets the logo animator bools after 0.5
        // seconds.
        StartCoroutine(ActiveAnimationLogo());
    }

    void SetAnimLogo()
    {
        anim.SetBool("isLogo", false);
        anim.SetBool("isLogoStatic", true);
    }

    IEnumerator ActiveAnimationLogo()
    {
        yield return new WaitForSeconds(0.5f);
        SetAnimLogo();
    }

    public void ClickButtonPlay()
    {
        Application.LoadLevel("MapScene");
    }
}
