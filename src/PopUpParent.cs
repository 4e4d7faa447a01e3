/*
 * Types out a popup's text and then dismisses it. Start saves and clears the text. After 1.5
 * seconds, Update reveals more characters each frame. When GetWords has the whole text, it stops
 * the reveal and starts MoveBackE, which stretches and squashes the popup, sends it up, and then
 * deactivates trans.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopUpParent : MonoBehaviour {

    public GameObject popUp;
    public Text txtString;
    private string strOfTxt;
    private float timeElapsed;
    public bool textAnimBool;

    public GameObject trans;
    private float wordsPerSecond = 2f;
    void Start ()
    {
        strOfTxt = txtString.text;
        txtString.text = string.Empty;
        StartCoroutine(MoveInE());
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (textAnimBool)
        {
            // Time is scaled by 8 and then by wordsPerSecond 2, so about 16 characters appear per
            // second.
            timeElapsed += Time.deltaTime * 8f;
            txtString.text = GetWords(strOfTxt, timeElapsed * wordsPerSecond);
        }
    }
    /// <summary>
    /// Counts characters, not words. For example, with wordCount 3.5 the counter falls to -0.5 at
    /// index 3, so the first three characters are returned.
    /// </summary>
    string GetWords(string text, float wordCount)
    {
        float wordCountLocal = wordCount;
        for (int i = 0; i < text.Length; ++i)
        {
            --wordCountLocal;
            if (wordCountLocal <= 0)
            {
                return text.Substring(0, i);
            }
            // Reached only when the count outlasts the whole text. Clearing textAnimBool stops
            // Update calling here, so MoveBackE starts once.
            if(i == text.Length - 1)
            {
                textAnimBool = false;
                StartCoroutine(MoveBackE());
            }
        }
        return text;
    }
    IEnumerator MoveInE()
    {
        yield return new WaitForSeconds(1.5f);
        textAnimBool = true;
    }

    IEnumerator MoveBackE()
    {
        yield return new WaitForSeconds(1.5f);
        // A quick vertical stretch and then squash play while the popup moves up and out of view.
        iTween.ScaleTo(popUp.gameObject, iTween.Hash("scale", new Vector3(1, 1.2f, 1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.17f);
        iTween.ScaleTo(popUp.gameObject, iTween.Hash("scale", new Vector3(1, 0.9f, 1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(popUp.gameObject, iTween.Hash("position", new Vector3(0, 1600f, 0), "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.4f);
        trans.SetActive(false);
    }
}
