/*
 * Handles one bandage drop target: when the dragged bandage enters this trigger, it is snapped
 * onto the target, wrapped by a fill animation, and then the next target among the siblings is
 * unlocked. A static counter shared by every instance tracks how many targets remain, and each hit
 * lowers it. When it reaches -1, the bandage goes back to its tray and the tray is handed to
 * ToolsMoveOut_2 on the GameManager. The bandage's tag gates dragging: it is cleared while an
 * animation runs and set back to MovingToolsTag afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BandageCollider : MonoBehaviour
{
    public GameObject GameManager;
    OnCollision_Script _CollsionScript;
    ToolsMoveOut_2 _toolsMoveOutScript;
    public GameObject tray_bandage;
    SoundController _soundcontroller;
    /// <summary>
    /// Shared by all instances and reset to 6 in each Start, so it counts hits across every target
    /// in the scene, not per target.
    /// </summary>
    static int bandage_no = 6;

    // Use this for initialization
    void Start()
    {
        bandage_no = 6;
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameObject.tag == "BandageColliderTag")
        {
            if (collider.name == "moving_bandage")
            {
                print("Bandage Collider");
                // The first hit takes the counter from 6 to 5, and BandageAnimation then uses 5 as
                // the sibling index of the next target to unlock.
                bandage_no--;
                _soundcontroller.PlayButtonTapSound();
                _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
                Destroy(gameObject.transform.GetChild(0).gameObject);
                // Disabling this trigger keeps a second entry from counting the same target twice.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collider.transform.parent.tag = "Untagged";
                // Clearing the tags stops BanadageDrag and the tray from moving things during the
                // animation; reparenting makes the local-origin move below centre the bandage on
                // this target.
                collider.transform.parent = gameObject.transform;
                // Moving this target to the end of its parent's children keeps the lower indices
                // pointing at the targets not yet used.
                gameObject.transform.SetAsLastSibling();
                collider.tag = "Untagged";

                iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.1f, "islocal", true));
                StartCoroutine("BandageAnimation", collider.gameObject);
            }
        }
    }

    IEnumerator BandageAnimation(GameObject moving_bandage)
    {
        yield return new WaitForSeconds(0.5f);
        Image bandage = gameObject.GetComponent<Image>();
        iTween.MoveTo(moving_bandage, iTween.Hash("position", new Vector3(-135f, -18f, 0f), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
        _soundcontroller.PlayBandageSound();
        yield return new WaitForSeconds(0.1f);
        // Eleven steps of 0.1 s each add 0.16 to the fill while the bandage is sent again and
        // again toward (225, 35).
        for (int i = 0; i < 11; i++)
        {
            yield return new WaitForSeconds(0.1f);
            bandage.fillAmount += 0.16f;

            iTween.MoveTo(moving_bandage, iTween.Hash("position", new Vector3(225f, 35f, 0f), "time", 0.8f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
        yield return new WaitForSeconds(0.3f);
        _CollsionScript.StartCoroutine("PlayParticles", gameObject);
        print(bandage_no);

        // Restoring this tag lets BanadageDrag move the bandage again toward the next target.
        moving_bandage.tag = "MovingToolsTag";

        // After the seventh hit the counter is -1 and no sibling is left, so the bandage returns
        // to its tray instead.
        if (bandage_no != -1)
        {
            gameObject.transform.parent.GetChild(bandage_no).GetComponent<BoxCollider2D>().enabled = true;
            gameObject.transform.parent.GetChild(bandage_no).GetChild(0).GetComponent<TweenPosition>().enabled = true;
        }
        else
        {
            _soundcontroller.particlesEffect();
            StartCoroutine("MoveBack", moving_bandage);
        }
    }

    public void BanadageDrag(GameObject bandage)
    {
        if (bandage.tag == "MovingToolsTag")
        {
            // Converting at z 10 keeps the bandage a fixed distance from the camera while it
            // follows the pointer.
            bandage.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }

    IEnumerator MoveBack(GameObject bandage)
    {
        yield return new WaitForSeconds(1.0f);
        tray_bandage.transform.localPosition = new Vector3(-7f, 60f, 0f);
        bandage.transform.parent = tray_bandage.transform;
        iTween.MoveTo(bandage, iTween.Hash("position", new Vector3(0, 0, 0f), "time", 0.3f, "islocal", true));
        // ChangeImages waits 0.35 s, slightly longer than this 0.3 s move, so the image swap
        // happens after the bandage arrives.
        StartCoroutine("ChangeImages", bandage);
    }

    IEnumerator ChangeImages(GameObject bandage)
    {
        yield return new WaitForSeconds(0.35f);
        tray_bandage.GetComponent<Image>().enabled = true;
        bandage.GetComponent<Image>().enabled = false;
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", tray_bandage);
    }




}
