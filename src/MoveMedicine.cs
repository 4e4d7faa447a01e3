/*
 * Drives dragging of the medicine tray. On drag start, the tray image is hidden, the bottle (child
 * 0) and cap (child 1) images are shown, and the cap is tipped open. While dragging, the bottle
 * follows the pointer. On release, both are tweened back and the tray image is restored. All three
 * handlers do nothing once the tray is untagged, which MedicineBottleCollider does when the bottle
 * reaches its target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoveMedicine : MonoBehaviour {

    Image tray_img;
    public Vector3 returnPosition;
    GameObject bottle, cap;
	// Use this for initialization
	void Start () {

        tray_img = this.gameObject.GetComponent<Image>();
        bottle = this.gameObject.transform.GetChild(0).gameObject;
        cap = tray_img.transform.GetChild(1).gameObject;
	}
	

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            print("Begin Drag Medicine");

            this.gameObject.GetComponent<TweenScale>().enabled = false;
            tray_img.enabled = false;
            bottle.GetComponent<Image>().enabled = true;
            cap.GetComponent<Image>().enabled = true;

            iTween.RotateTo(cap, iTween.Hash("z", 45, "easetype", iTween.EaseType.easeInOutSine, "time", 0.3f));
            // The cap is snapped to this start point before the 0.3 s tween, so each opening
            // follows the same path.
            cap.GetComponent<RectTransform>().anchoredPosition = new Vector2(-8f, 141f);
            iTween.MoveTo(cap, iTween.Hash("position", new Vector3(-160f, -80f, 0), "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
        }
    }

    public void Drag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            // A z of 10 is the distance from the camera used to turn the screen point into a world
            // point.
            bottle.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    public void EndDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            this.gameObject.GetComponent<TweenScale>().enabled = true;

            iTween.MoveTo(bottle, iTween.Hash("position", new Vector3(25f, -30f, 0), "time", 0.25, "islocal", true));

            iTween.RotateTo(cap, iTween.Hash("z", 0, "easetype", iTween.EaseType.easeInOutSine, "time", 0.25f));
            iTween.MoveTo(cap, iTween.Hash("position", new Vector3(0f, 265f, 0), "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));

            StartCoroutine("ChangeImages");
        }
    }

    /// <summary>
    /// Waits 0.3 s, just past the 0.25 s return tweens, so the tray image reappears only after the
    /// bottle and cap have settled.
    /// </summary>
    IEnumerator ChangeImages()
    {
        yield return new WaitForSeconds(0.3f);
        tray_img.enabled = true;
        bottle.GetComponent<Image>().enabled = false;
        cap.GetComponent<Image>().enabled = false;
    }
}
