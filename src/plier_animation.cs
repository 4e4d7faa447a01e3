/*
 * Runs the plier's cutting sequence and, after the eleventh cut, sends the plier back to its tray.
 * plier_collider starts PlierAnimation with the slot that was hit. That coroutine snips the two
 * blades with temporary rotation tweens, reveals the slot's cut mark and plays particles, then
 * restores the plier's drag tag. When plier_collider's static collision_no reaches 11, MoveBack
 * and ChangeImages return the plier, hide it and start ToolMoveOut on the tray. The same step
 * hands the drag role to skeleton through its tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class plier_animation : MonoBehaviour {
	public GameObject tray_plier,hand_tray,skeleton, everything;
    public GameObject GameManager;

    GameObject plier1, plier2;
	TweenRotation tween1, tween2;
    plier_collider _pliercollider;
	ToolsMoveOut_2 _toolsMoveOutScript;
    /// <summary>
    /// Each revealed cut-mark object is added here, one per completed cut.
    /// </summary>
    List<GameObject> cuts;

    OnCollision_Script _CollsionScript;
    SoundController _soundcontroller;
    // Use this for initialization
    void Start () {
        cuts = new List<GameObject>();
        plier1 =  gameObject.transform.GetChild(1).gameObject;
		plier2 =  gameObject.transform.GetChild(0).gameObject;
        _toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller =  FindObjectOfType<SoundController>();

    }

    IEnumerator PlierAnimation(GameObject c)
    {
        _soundcontroller.PlayScissorCuttingSound();
        yield return new WaitForSeconds(0.3f);
		tween1 = plier1.AddComponent<TweenRotation>();
		tween1.from = new Vector3(0f, 0f, 0f);
		tween1.to = new Vector3(0f, 0f, -17f);
		tween1.enabled = true;
		tween1.duration = 0.2f;
		// PingPong with a 0.2 s duration keeps swinging until the tweens are destroyed 0.8 s
		// later, which is about four swings.
		tween1.style = UITweener.Style.PingPong;
        
		tween2 = plier2.AddComponent<TweenRotation>();
		tween2.from = new Vector3(0f, 0f, 0f);
		tween2.to = new Vector3(0f, 0f, 17f);
		tween2.enabled = true;
		tween2.duration = 0.2f;
		tween2.style = UITweener.Style.PingPong;
        // The slot's first child is its cut mark. It is shown and kept in cuts.
        GameObject cut = c.transform.GetChild(0).gameObject;
            cut.SetActive(true);
            cuts.Add(cut);
        

        _CollsionScript.StartCoroutine("PlayParticles", c);

        yield return new WaitForSeconds(0.8f);
		Destroy(tween1);
		Destroy(tween2);
        // plier_collider clears this tag on contact. Restoring it lets Drag move the plier again.
        gameObject.tag = "MovingToolsTag";
        // collision_no is incremented before this coroutine starts, so the eleventh cut sees
        // exactly 11.
        if (plier_collider.collision_no == 11) {
            
            StartCoroutine("MoveBack");
            StartCoroutine("PLayTrayWhoosh");
            hand_tray.GetComponent<TweenPosition>().enabled = true; 
			skeleton.tag = "SkeletonColliderTag";
            _soundcontroller.particlesEffect();
            // FindGameObjectWithTag returns one object with this tag, and skeleton now carries it.
            GameObject skeleton_tap_text = GameObject.FindGameObjectWithTag("SkeletonColliderTag");
            skeleton_tap_text.transform.GetChild(0).GetComponent<Image>().enabled = true;

        }
    }
		
	public void Drag()
    {
        print("plier!");
        if (gameObject.tag != "Untagged")
        {
            print("Plier Dragging");
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
	}

	IEnumerator MoveBack ()
    {
		yield return new WaitForSeconds (0.35f);
         // The tray is placed first, so the local move to zero lands the plier on the tray's
         // origin.
         tray_plier.transform.localPosition = new Vector3( -7f,60f,0f);
		   gameObject.transform.parent = tray_plier.transform;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0f, 0f,0f),
				"time", 0.35f, "islocal", true));
            skeleton.transform.parent = everything.transform;
        StartCoroutine("ChangeImages");
    }
    IEnumerator ChangeImages()
    {
        yield return new WaitForSeconds(0.35f);
        gameObject.SetActive(false);
        skeleton.transform.parent = everything.transform;
        tray_plier.transform.GetComponent<Image>().enabled = true;
        // ToolMoveOut runs on the GameManager's component, so deactivating this object on the line
        // above does not stop it.
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", tray_plier);
    }

    public void skeletoncut_drag()
    {
        // Dragging is allowed only once skeleton has a tag, which it gets at the eleventh cut.
        if (skeleton.tag != "Untagged" )
        {
            print("Skeleton Cut Drag");
            skeleton.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
        }
    }

    IEnumerator PLayTrayWhoosh()
    {
        yield return new WaitForSeconds(1.6f); //for the whoosh sound
        _soundcontroller.PlayPopupWooshSound();


    }
}
