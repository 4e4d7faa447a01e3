/*
 * Drags a tray tool as a whole. Starting a drag hides the tray image and activates the child tool
 * object, and the object then follows the pointer. On release, it tweens back to returnPosition,
 * and after 0.3 s the tray image is shown again and the child deactivated. Nothing happens while
 * the object is tagged "Untagged".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Move_Injection : MonoBehaviour
{

    Image tray_img;

    GameObject moving_tool;

    public Vector3 returnPosition;

    // Use this for initialization
    void Start()
    {
        tray_img = this.gameObject.GetComponent<Image>();

        moving_tool = this.gameObject.transform.GetChild(0).gameObject;
    }

    public void BeginDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            // Stops the TweenScale and settles the object at scale 1 while dragging; EndDrag turns
            // the TweenScale back on.
            this.gameObject.GetComponent<TweenScale>().enabled = false;
            iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "islocal", true));


            // The child is enlarged to 1.1 only for the TrayStrecher tag; every other tag keeps it
            // at scale 1.
            if (this.gameObject.tag == "TrayStrecher")
            {
                iTween.ScaleTo(moving_tool, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.1f, "islocal", true));
            }
            else
            {
                iTween.ScaleTo(moving_tool, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.1f, "islocal", true));
            }

            tray_img.enabled = false;
            moving_tool.SetActive(true);
        }
    }

    public void Drag()
    {
        if (this.gameObject.tag != "Untagged") { 

                this.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        
        }
    }

    public void EndDrag()
    {
        if (this.gameObject.tag != "Untagged")
        {
            this.gameObject.GetComponent<TweenScale>().enabled = true;

            iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
            StartCoroutine("ChangeImages");

        }
    }

    /// <summary>
    /// The 0.3 s wait outlasts the 0.25 s return tween, so the swap happens after the object is
    /// back in place.
    /// </summary>
    IEnumerator ChangeImages()
    {
        yield return new WaitForSeconds(0.3f);
        tray_img.enabled = true;
        moving_tool.SetActive(false);
    }
}
