/*
 * Runs a one-shot nurse intro. After a second the nurse slides in and a speech bubble pops up. The
 * bubble's text is then revealed character by character while the nurse's sprite frames cycle.
 * Finally the bubble and nurse leave and the first tray tool is moved in. Each stage is a
 * coroutine that starts the next once its timed waits end: Nurse_Come, SpeechBubble, the
 * Update-driven reveal, MoveBackE and Nurse_GoBack. The reveal is flagged by textAnimBool and ends
 * inside GetWords, which clears the flag, starts the exit and cancels the repeating Nurse_Story
 * invoke.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NurseStory : MonoBehaviour {
    Image nurse_img;

    /// <summary>
    /// Resources path prefix; the frames are loaded as this string followed by 1 to 4.
    /// </summary>
    public string nurse_loc;
    GameObject speech;
    bool textAnimBool = false;
    float timeElapsed;
    public Text txtString;
    string strOfTxt;
    /// <summary>
    /// First child of the parent; its Image is hidden once the nurse has left.
    /// </summary>
    GameObject trans;
    ToolLockCount _toolLockCount;
    ToolsMoveInScript _toolMoveIn;
    SoundController _soundcontroller;

    void Start () {
        _soundcontroller = FindObjectOfType<SoundController>();
        trans = gameObject.transform.parent.GetChild(0).gameObject;
        _toolMoveIn = FindObjectOfType<ToolsMoveInScript>();

        nurse_img = gameObject.GetComponent<Image>();
        _toolLockCount = FindObjectOfType<ToolLockCount>();

        speech = gameObject.transform.GetChild(0).gameObject;

        // The full text is kept and the label is cleared, so the reveal starts from an empty
        // bubble.
        strOfTxt = txtString.text;
        txtString.text = string.Empty;
        StartCoroutine("Nurse_Come");
    }
    float wordsPerSecond = 2;
    void Update()
    {
        if (textAnimBool)
        {
            // The reveal runs eight times faster than real time, so with wordsPerSecond at 2,
            // GetWords receives a count that grows by 16 per second of play.
            timeElapsed += Time.deltaTime * 8;
            txtString.text = GetWords(strOfTxt, timeElapsed * wordsPerSecond);
        }
    }

    public void Nurse_Story()
    {
        StartCoroutine("NurseAnimation");
    }

    IEnumerator NurseAnimation()
    {
        for (int i = 1; i < 5; i++)
        {
            // Plays frames 1 to 4 forward, then 4 to 1 back, at 0.05 s each, about 0.4 s in all,
            // so each Nurse_Story call every 0.5 s ends before the next one begins.
            nurse_img.sprite = Resources.Load<Sprite>(nurse_loc + i);
            yield return new WaitForSeconds(0.05f);
        }

        for (int i = 4; i > 0; i--)
        {
            nurse_img.sprite = Resources.Load<Sprite>(nurse_loc + i);
            nurse_img.enabled = true;
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Counts one unit per character, not per word: with wordCount 8, remaining reaches 0 at i = 7
    /// and the first 7 characters are returned.
    /// </summary>
    string GetWords(string text, float wordCount)
    {
        float remaining = wordCount;
        for (int i = 0; i < text.Length; i++)
        {
            remaining -= 1f;
            if (remaining <= 0f)
            {
                return text.Substring(0, i);
            }
            // Reached only when the count outlasts every character; clearing textAnimBool stops
            // Update from calling again, so the end-of-text work runs once.
            if (i == text.Length - 1)
            {
                textAnimBool = false;
                StartCoroutine(MoveBackE());
                CancelInvoke("Nurse_Story");
            }

        }
        return text;
    }

    IEnumerator SpeechBubble()
    {

        yield return new WaitForSeconds(1);

        iTween.ScaleTo(speech, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

        // Each wait is a hundredth of a second longer than its tween, so the pop to 1.1 ends
        // before the settle back to 1 begins.
        yield return new WaitForSeconds(0.21f);

        iTween.ScaleTo(speech, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.11f);

        textAnimBool = true;
        // The mouth animation starts 0.3 s after the text begins and repeats every 0.5 s until
        // GetWords cancels it.
        InvokeRepeating("Nurse_Story", .3f, .5f);
    }
    IEnumerator MoveBackE()
    {

        // Leaves the finished text on screen for 2 s, then pops the bubble and shrinks it to zero.
        yield return new WaitForSeconds(2f);

        iTween.ScaleTo(speech, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(speech, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.21f);

        StartCoroutine(Nurse_GoBack());

    }
    IEnumerator Nurse_Come()
    {

        yield return new WaitForSeconds(1);
        _soundcontroller.PlayPopupWooshSound();
        // Overshoots to x -105 before settling back at x -138.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-105, -377, 0), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.21f);

        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-138, -377, 0), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.11f);

        StartCoroutine(SpeechBubble());

    }
    IEnumerator Nurse_GoBack()
    {

        yield return new WaitForSeconds(1);
        _soundcontroller.PlayPopupWooshSound();
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-105, -377, 0), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.11f);

        // After a small nudge to x -105, the nurse moves out to x -755.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-755, -377, 0), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.21f);

        trans.GetComponent<Image>().enabled = false;

        // Hands off to the tool sequence by starting ToolMoveIn on the first tray tool, so
        // trayTools must hold at least one entry.
        _toolMoveIn.StartCoroutine("ToolMoveIn", _toolLockCount.trayTools[0].gameObject);

    }
}
