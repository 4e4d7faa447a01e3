/*
 * Fills the child image of a progress bar in steps of 0.01 every 0.01 s. Once the bar is already
 * full, it slides the bar away by playing its TweenPosition in reverse.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarScipt : MonoBehaviour {

    Image progress_image;
    // Use this for initialization
    void Start () {
        progress_image = gameObject.transform.GetChild(0).GetComponent<Image>();
    }

    public void ShowProgress(float amt)
    {
        if (progress_image.fillAmount < 1)
        {
            StartCoroutine(load(amt));
        }
        else
        {
            gameObject.GetComponent<TweenPosition>().PlayReverse();
        }
    }

    IEnumerator load(float amount)
    {
        // The step count is the amount in hundredths, rounded: 0.25 gives 25 steps, which raise
        // the fill by 0.25.
        for (int i = 0; i < System.Math.Round(amount / 0.01); i++)
        {
            yield return new WaitForSeconds(0.01f);

            progress_image.fillAmount = progress_image.fillAmount + 0.01f;
        }
    }

    IEnumerator EmptyBar()
    {
        yield return new WaitForSeconds(1);
        progress_image.fillAmount = 0;
    }
}
