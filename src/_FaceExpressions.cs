/*
 * Plays a short frame animation of a character's face by loading sprites from Resources. Each path
 * is CharLocation, then Constans.CHAR_NO, then the smile or sad part, then a frame number from 1
 * to 4. SmileExpression and SadExpression open through frames 1 to 4, hold for the given delay,
 * close through 4 to 1 and hide the image 0.4 s later. SadExpressionStart1 plays only the opening
 * half and SadExpressionStart2 only the closing half, and neither hides the image.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class _FaceExpressions : MonoBehaviour
{
    Image expressionImage;
    float delay;
    public string CharLocation;
    public string smileFaceLoacation;
    public string sadFaceLoacation;
    // Use this for initialization
    void Start()
    {
        expressionImage = gameObject.GetComponent<Image>();

    }

    public void SmileExpression(float delay)
    {
        StartCoroutine("SmileExpressionStart", delay);
    }
    IEnumerator SmileExpressionStart(float delay)
    {
        yield return new WaitForSeconds(0.01f);
        // With CHAR_NO 2 and frame 3, the path is CharLocation + "2" + smileFaceLoacation + "3".
        expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + smileFaceLoacation + "1");
        for (int i = 1; i<=4; i++)
        {
            expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + smileFaceLoacation + i);
            // Enabling on every frame makes the image visible again after an earlier HideImage
            // turned it off.
            expressionImage.enabled = true;
            // Each frame lasts 0.08 s, so one direction takes 0.32 s. With a delay of 2, the whole
            // smile runs about 0.01 + 0.32 + 2 + 0.32 + 0.4 ≈ 3.05 s before hiding.
            yield return new WaitForSeconds(0.08f);

        }
        yield return new WaitForSeconds(delay);
        for (int i = 4; i >= 1; i--)
        {
            expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + smileFaceLoacation + i);
            expressionImage.enabled = true;
            yield return new WaitForSeconds(0.08f);
        }
        StartCoroutine("HideImage", expressionImage.gameObject);
    }

    public void SadExpression(float delay)
    {
        StartCoroutine("SadExpressionStart", delay);
    }

    IEnumerator SadExpressionStart(float delay)
    {
        yield return new WaitForSeconds(0.01f);
        expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + sadFaceLoacation + "1");
        for (int i = 1; i <= 4; i++)
        {
            expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + sadFaceLoacation + i);
            expressionImage.enabled = true;
            yield return new WaitForSeconds(0.08f);

        }
        yield return new WaitForSeconds(delay);
        for (int i = 4; i >= 1; i--)
        {
            expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + sadFaceLoacation + i);
            expressionImage.enabled = true;
            yield return new WaitForSeconds(0.08f);
        }
        StartCoroutine("HideImage", expressionImage.gameObject);
    }

    IEnumerator HideImage(GameObject image)
    {
        yield return new WaitForSeconds(0.4f);
        image.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Opening half only; the image stays shown until something else hides it.
    /// </summary>
    IEnumerator SadExpressionStart1()
    {
        yield return new WaitForSeconds(0.01f);
        expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + sadFaceLoacation + "1");
        for (int i = 1; i <= 4; i++)
        {
            expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + sadFaceLoacation + i);
            expressionImage.enabled = true;
            yield return new WaitForSeconds(0.08f);

        }
    }

    IEnumerator SadExpressionStart2()
    {
        yield return new WaitForSeconds(0.01f);
        expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + sadFaceLoacation + "4");

        for (int i = 4; i >= 1; i--)
        {
            expressionImage.sprite = Resources.Load<Sprite>(CharLocation + Constans.CHAR_NO + sadFaceLoacation + i);
            expressionImage.enabled = true;
            yield return new WaitForSeconds(0.08f);
        }
    }
}
