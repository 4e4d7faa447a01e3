/*
 * Controls a full-screen fade image through CrossFadeAlpha. On load the screen starts opaque and
 * clears over two seconds, and then the image is disabled so it stops covering the screen. Other
 * scripts can fade to black, fade back, or run both in sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Fade : MonoBehaviour {

    private Image imgOfFade;   
	// Use this for initialization
	void Start ()
    {
        imgOfFade = GetComponent <Image>();
        // A duration of zero applies the alpha at once.
        imgOfFade.CrossFadeAlpha(0, 0.0f, true);
        ScreenLoad();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    // used to gradually fade the screen in from black
    public void ScreenLoad ()
    {
        // Snapping to opaque first makes the two-second fade start from full black.
        imgOfFade.CrossFadeAlpha(1, 0.0f, true);
        imgOfFade.CrossFadeAlpha(0, 2, true);
        StartCoroutine(DisableFadeImage());
        
    }
   IEnumerator DisableFadeImage()
    {
        yield return new WaitForSeconds(2f);
        // The wait matches the two-second fade, so the image is disabled only once it is clear.
        imgOfFade.enabled = false;
    }

    //for fading in and out
    public void FadeIn ()
    {
        imgOfFade.enabled = true;
        imgOfFade.CrossFadeAlpha(0, 0.0f, true);
        imgOfFade.CrossFadeAlpha(1, 1, true);

    }

    /// <summary>
    /// Does not re-enable the image, so it only shows while the image is still enabled from an
    /// earlier FadeIn.
    /// </summary>
    public void FadeOut()
    {
        imgOfFade.CrossFadeAlpha(1, 0.0f, true);
        imgOfFade.CrossFadeAlpha(0, 1, true);
    }

    public void FadeInFadeOut ()
    {
        imgOfFade.enabled = true;
        StartCoroutine(FadeInThenFadeOutAnimE());
    }

    IEnumerator FadeInThenFadeOutAnimE()
    {
        imgOfFade.CrossFadeAlpha(0, 0.0f, true);
        imgOfFade.CrossFadeAlpha(1, 1, true);
        // Waiting 1.2 seconds against a 1 second fade holds full black briefly before clearing.
        yield return new WaitForSeconds(1.2f);
        imgOfFade.CrossFadeAlpha(0, 1f, true);
        yield return new WaitForSeconds(1f);
        imgOfFade.enabled = false;
    }


}
