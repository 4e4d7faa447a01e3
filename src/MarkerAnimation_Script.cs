/*
 * Lets the player draw a marker line by dragging downward, then returns the marker to its tray and
 * hands off to the next step. Marker_Drag advances the line's fill and moves the marker down on
 * each downward pointer move. When the fill reaches full, it untags the marker, which blocks
 * further drawing, and starts a chain of coroutines. MoveBackMarker tweens the marker and cap back
 * onto the tray. ChangeImages then swaps the loose images for the tray image, starts ToolMoveOut
 * on the GameManager's ToolsMoveOut_2 and finally reveals an image under the knife collider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MarkerAnimation_Script : MonoBehaviour {


    TweenPosition tween;

    public GameObject marker_line,tray_marker,marker_cap,marker_collider,GameManager;

    float last_pos,curr_pos;


    Image markerline_img;
    ToolsMoveOut_2 _toolsMoveOutScript;
    OnCollision_Script _CollsionScript;
    SoundController _soundcontroller;


	// Use this for initialization
	void Start () {

        markerline_img = marker_line.GetComponent<Image>();
        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
	}

    Vector2 LastPosition;

    /// <summary>
    /// Each downward call lowers the marker 3.5 units and adds 0.007 fill. From an empty line,
    /// about 143 downward calls fill it (143 × 0.007 = 1.001), moving the marker about 500 units in
    /// all.
    /// </summary>
    public void Marker_Drag()
    {
        print("Inside Marker Drag");
        // "Untagged" marks the marker as finished; once the tag is set below, later calls only
        // record the pointer position.
        if (this.gameObject.tag != "Untagged")
        {
            if (Input.mousePosition.y < LastPosition.y)
            {
                if (markerline_img.fillAmount < 1)
                {
                    this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y - 3.5f, 0);

                    markerline_img.fillAmount += 0.007f;

                    if (markerline_img.fillAmount >= 1)
                    {
                        // Set before the coroutines start, so any drag call arriving during the
                        // 0.5 s wait in MoveBackMarker can no longer move the marker.
                        this.gameObject.tag = "Untagged";
                        _soundcontroller.particlesEffect();
                        StartCoroutine("MoveBackMarker");
                        marker_collider.transform.GetChild(1).gameObject.SetActive(false);
                        _CollsionScript.StartCoroutine("PlayParticles",marker_collider);
                    }
                }
            }
        }
        // Recorded on every call, even when nothing moves, so the next comparison is against the
        // latest pointer position rather than the last drawing one.
        LastPosition = Input.mousePosition;


    }

    IEnumerator MoveBackMarker()
    {
        yield return new WaitForSeconds(0.5f);
        // Reparenting first makes the local (0,0,0) target below mean the tray's own origin.
        this.gameObject.transform.parent = tray_marker.transform;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.35f, "islocal", true));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", 0, "time", 0.35f, "islocal", true));
        iTween.MoveTo(tray_marker, iTween.Hash("position", new Vector3(-7, 60, 0), "time", 0.35f, "islocal", true));
        iTween.RotateTo(marker_cap, iTween.Hash("z", 0, "easetype", iTween.EaseType.easeInOutSine, "time", 0.34f));
        iTween.MoveTo(marker_cap, iTween.Hash("position", new Vector3(0f, 121f, 0), "time", 0.34f, "easeType", iTween.EaseType.linear, "islocal", true));
        StartCoroutine("ChangeImages", this.gameObject);
    }

    IEnumerator ChangeImages(GameObject tool)
    {
        yield return new WaitForSeconds(0.45f);
        tool.GetComponent<Image>().enabled = false;
        tray_marker.GetComponent<Image>().enabled = true;
        marker_cap.GetComponent<Image>().enabled = false;
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut",tray_marker);
        yield return new WaitForSeconds(2.5f);


        // Runs 2.95 s after ChangeImages starts, and needs an object tagged KnifeColliderTag with
        // at least three children.
        GameObject knife_coll = GameObject.FindGameObjectWithTag("KnifeColliderTag");
        knife_coll.transform.GetChild(2).GetComponent<Image>().enabled = true;
    }
}
