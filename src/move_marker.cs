/*
 * Runs the marker's drag gesture through three public methods, BeginDrag, Drag and EndDrag, each
 * doing nothing while this object is tagged Untagged. BeginDrag swaps the tray image for the
 * moving child image, stops the idle scale tween and tweens the cap off and tilted. Drag makes the
 * child follow the pointer. EndDrag tweens the child and cap back and restarts the idle tween.
 * ChangeImages then restores the tray image once those tweens have had time to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class move_marker : MonoBehaviour {

    /// <summary>
    /// tray_img is on this object and moving_img on its first child. Start caches both.
    /// </summary>
    Image tray_img, moving_img;
    public Vector3 returnPosition;
   
    GameObject cap;
    // Use this for initialization
    void Start () {
        tray_img = gameObject.GetComponent<Image>();
        moving_img = gameObject.transform.GetChild(0).GetComponent<Image>();
        // The cap is the second child, so the hierarchy order is part of the setup.
        cap = gameObject.transform.GetChild(1).gameObject;
	}
	
    public void BeginDrag()
    {
        if (gameObject.tag != "Untagged")
        {
            gameObject.GetComponent<TweenScale>().enabled = false;
            tray_img.enabled = false;
            moving_img.enabled = true;
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "islocal", true));
            cap.GetComponent<Image>().enabled = true;
            iTween.RotateTo(cap, iTween.Hash("z", 45, "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f));
            // Snapping the cap to a fixed anchor first makes every drag animate from the same
            // start point.
            cap.GetComponent<RectTransform>().anchoredPosition = new Vector2(-8f, 141f);
            iTween.MoveTo(cap, iTween.Hash("position", new Vector3(-160f, -80f, 0f),
        "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }
    public void Drag()
    {
        if (gameObject.tag != "Untagged")
        {
            // Only the child image follows the pointer. The z of 10 is the distance from the
            // camera used by ScreenToWorldPoint.
            moving_img.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }
    public void EndDrag()
    {
        if (gameObject.tag != "Untagged")
        {
            
            // Re-enabling the scale tween resumes the idle animation paused in BeginDrag.
            gameObject.GetComponent<TweenScale>().enabled = true;

            iTween.MoveTo(moving_img.gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.25, "islocal", true));
            iTween.RotateTo(cap, iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "time", 0.25f, "islocal", true));
            iTween.MoveTo(cap, iTween.Hash("position", new Vector3(0f, 121f, 0f),
        "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
            StartCoroutine("ChangeImages");
        }

    }

    IEnumerator ChangeImages()
    {
        // The 0.35 s wait outlasts the 0.25 s return tweens, so the images swap after the marker
        // and cap have settled.
        yield return new WaitForSeconds(0.35f);
        tray_img.enabled = true;
        moving_img.enabled = false;
        cap.GetComponent<Image>().enabled = false;

    }
}
