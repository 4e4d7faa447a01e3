/*
 * Blinks the character's eyes every three seconds, starting after half a second. Each blink shows
 * frames 1, 2, 2, 1 for 0.05 seconds each, then hides the overlay image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EyeCloseAnim : MonoBehaviour {

    public GameObject eyeClose;
    private Image eyeCloseImg;

    public string eyesLocation1, eyesLocation2;
    public static bool StopAnim;
    
	// Use this for initialization
	void Start () {
        eyeCloseImg = eyeClose.GetComponent<Image>();
        InvokeRepeating("eyeCloseAnimation", 0.5f, 3);
    }

    public void eyeCloseAnimation()
    {    
            StartCoroutine("EyesAnim");
    }
    IEnumerator EyesAnim()
    {
        for (int i = 1; i < 3; i++)
        {
            // Builds the sprite path from eyesLocation1, the character number, eyesLocation2 and
            // the frame. For example, character 1 and frame 2 give eyesLocation1 + "1" +
            // eyesLocation2 + "2".
            eyeCloseImg.sprite = Resources.Load<Sprite>(eyesLocation1 + Constans.CHAR_NO + eyesLocation2 + i);
            eyeCloseImg.enabled = true;
            yield return new WaitForSeconds(0.05f);
        }

        for (int i = 2; i > 0; i--)
        {
            eyeCloseImg.sprite = Resources.Load<Sprite>(eyesLocation1 + Constans.CHAR_NO + eyesLocation2 + i);
            eyeCloseImg.enabled = true;
            yield return new WaitForSeconds(0.05f);
        }
        // Hiding the overlay after the last frame shows the open-eyed face underneath.
        eyeCloseImg.enabled = false;

    }

    void Update()
    {

    }


}
