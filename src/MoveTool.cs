/*
 * Handles dragging for several tray tools, in one of two modes chosen by the tray's tag. For
 * TrayTissue, TrayClip and TraySew, only the child image moves with the pointer and the tray image
 * stays visible. For any other tag, the tray image is hidden and the whole object is dragged. On
 * release, the moved object is tweened back to returnPosition, and a coroutine hides the child
 * image once the tween has ended. Every handler does nothing while the object is tagged
 * "Untagged".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class MoveTool : MonoBehaviour
{
    Image tray_img, moving_img;
    public Vector3 returnPosition;
    // Use this for initialization
    void Start()
    {
        tray_img = this.gameObject.GetComponent<Image>();

        moving_img = this.gameObject.transform.GetChild(0).GetComponent<Image>();
    }

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            // Stops the TweenScale and settles the object at scale 1 for the drag; EndDrag
            // re-enables the TweenScale.
            this.gameObject.GetComponent<TweenScale>().enabled = false;
            iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "islocal", true));
            if (this.gameObject.tag == "TrayTissue" || this.gameObject.tag == "TrayClip" || this.gameObject.tag == "TraySew")
            {
                if (this.gameObject.tag == "TrayTissue")
                {
                    moving_img.enabled = true;
                    // The tissue's own child image is shown along with it, and both are hidden
                    // again in DisableTissue or ChangeImages.
                    moving_img.gameObject.transform.GetChild(0).GetComponent<Image>().enabled = true;
                }
                else
                {
                    
                    moving_img.enabled = true;
                }
            }
            else
            {
                tray_img.enabled = false;
                moving_img.enabled = true;
            }
        }
    }

    public void Drag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            if (this.gameObject.tag == "TrayTissue" || this.gameObject.tag == "TrayClip" || this.gameObject.tag == "TraySew")
            {
                // A z of 10 is the distance from the camera used to convert the screen point into
                // world space.
                moving_img.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            }
            else
            {
                this.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            }
        }
    }


    public void EndDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            this.gameObject.GetComponent<TweenScale>().enabled = true;
            if (this.gameObject.tag == "TrayTissue")
            {
                // Because of "islocal", returnPosition is a local position. For tissue, clip and
                // sew it is relative to the tray; for other tools it is relative to the tray's
                // parent.
                iTween.MoveTo(moving_img.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
                StartCoroutine("DisableTissue");
            }
            else
            {

                if (this.gameObject.tag == "TrayClip" || this.gameObject.tag == "TraySew")
                {
                    iTween.MoveTo(moving_img.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
                }
                else
                {
                    iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
                }
                StartCoroutine("ChangeImages");
            }
        }
        
    }

    IEnumerator ChangeImages()
    {

        // The 0.3 s wait outlasts the 0.25 s return tween, so the image swap happens after the
        // move ends.
        yield return new WaitForSeconds(0.3f);
        tray_img.enabled = true;
        moving_img.enabled = false;
        if (this.gameObject.tag == "TrayTissue")
        {
            moving_img.transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
        
    }

    /// <summary>
    /// Used only for the tissue. The tray image was never hidden in that mode, so only the child
    /// images are turned off.
    /// </summary>
    IEnumerator DisableTissue()
    {
        yield return new WaitForSeconds(0.3f);
        moving_img.enabled = false;
        moving_img.gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
    }

}
