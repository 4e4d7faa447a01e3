/*
 * Each plier slot reacts to two tools entering its trigger. A moving_plier contact counts a cut in
 * the static collision_no, turns off the slot's collider, parks the plier on the slot and starts
 * plier_animation's PlierAnimation for this slot. A moving_clip contact counts a clip in the
 * static clip_no, removes the slot's third child, shows the second child's image and plays
 * particles. At eleven clips the stage moves on: the jhilri becomes clickable, the clip tray
 * leaves, this slot's parent joins skeleton_cut and Layer_hint shows a hint after 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class plier_collider : MonoBehaviour {
    public GameObject GameManager;
    public GameObject layer_left_hint;
    /// <summary>
    /// This counter is static, so all slots share one count. Every instance's Start resets it to 0,
    /// and plier_animation reads it.
    /// </summary>
    public static int collision_no;
    GameObject plier_collider_parent;

	plier_animation _plieranimation_script;
	public GameObject moving_plier;
	/// <summary>
	/// This is the shared clip count, and its eleventh increment ends the stage.
	/// </summary>
	public static int clip_no;
    ToolsMoveOut_2 _toolsMoveOutScript;
    OnCollision_Script _CollsionScript;
    SoundController _soundcontroller;

    // Use this for initialization
    void Start ()
    {

        _plieranimation_script = moving_plier.transform.GetComponent<plier_animation>();
        plier_collider_parent = gameObject.transform.parent.gameObject;
        collision_no = 0;
		clip_no = 0;
         _toolsMoveOutScript =GameManager.GetComponent<ToolsMoveOut_2>();
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();



    }
    
    
    private void OnTriggerEnter2D(Collider2D collider)
    {

        if (gameObject.tag == "PlierColliderTag" && collider.name == "moving_plier")
        {
            print("Plier collision:" + collision_no);
            _soundcontroller.PlayButtonTapSound();
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            // The count is incremented before PlierAnimation starts, so that coroutine reads the
            // new value.
            collision_no++;

            // In UI, the last sibling draws on top, so the parked plier shows above the other
            // slots.
            gameObject.transform.SetAsLastSibling();
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.transform.GetChild(2).GetComponent<Image>().enabled = false;
            collider.transform.parent.tag = "Untagged";
            // The tool's tag is cleared so it cannot be dragged during the cut. PlierAnimation
            // restores it afterwards.
            collider.tag = "Untagged";
            collider.transform.parent = gameObject.transform;
            iTween.MoveTo(collider.gameObject,
            iTween.Hash("position", new Vector3(90f, -118f, 0f),
            "time", 0.1f, "islocal", true));
            iTween.RotateTo(collider.gameObject, iTween.Hash("z", 30f, "time", 0.1f));
            // Passing this slot lets PlierAnimation reveal this slot's first child as the cut
            // mark.
            _plieranimation_script.StartCoroutine("PlierAnimation", gameObject);

        }
		if (gameObject.tag == "PlierColliderTag" && collider.name == "moving_clip") 
		{
			clip_no++;
			print ("Clip collider" + clip_no);
            // Destroy is deferred to the end of the frame, and children 0 and 1 keep their indices
            // either way.
            Destroy (gameObject.transform.GetChild (2).gameObject);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            _soundcontroller.PlayButtonTapSound();
            collider.transform.GetComponent<Image>().enabled = false;
            iTween.MoveTo(collider.gameObject,
            iTween.Hash("position", new Vector3(-7f, 15f, 0f),
            "time", 0.1f, "islocal", true));
            gameObject.transform.GetChild(1).GetComponent<Image>().enabled = true;
            _CollsionScript.StartCoroutine("ScaleTool", gameObject.transform.GetChild(1).gameObject);
            _CollsionScript.StartCoroutine("PlayParticles", gameObject);
            if (clip_no == 11) 
			{
                
                // GameObject.Find matches by name and only returns active objects.
                GameObject jhilri = GameObject.Find("moving_jhilri");
                jhilri.tag = "JhilriClickTag3";
                jhilri.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);

                _soundcontroller.particlesEffect();
				
                // The clip's parent, not the clip itself, is handed to ToolMoveOut.
                _toolsMoveOutScript.StartCoroutine("ToolMoveOut", collider.transform.parent.gameObject);
				// Reparenting this slot's parent under skeleton_cut makes it move with that object
				// from then on.
				plier_collider_parent.transform.parent = GameObject.Find ("skeleton_cut").transform;
                StartCoroutine("Layer_hint");
            }

		}
    }
    /// <summary>
    /// Pulses a tool: after 0.1 s it grows by 0.2 on x and y over 0.1 s, then tweens back to the
    /// scale read at the start.
    /// </summary>
    IEnumerator ScaleObject(GameObject tool)
    {
        yield return new WaitForSeconds(0.1f);
        Vector3 tool_scale = tool.transform.localScale;
        iTween.ScaleTo(tool, iTween.Hash("scale", new Vector3(tool_scale.x + 0.2f, tool_scale.y + 0.2f, tool_scale.y + 0.2f), "time", 0.1f, "islocal", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(tool, iTween.Hash("scale", new Vector3(tool_scale.x, tool_scale.y, tool_scale.z), "time", 0.1f, "islocal", true));
    }
    IEnumerator Layer_hint()
    {
        // The 1 s wait delays the left hint until after the clip-tray move-out begins.
        yield return new WaitForSeconds(1f);
        layer_left_hint.GetComponent<TweenPosition>().from = new Vector3 (-100f,-17f,0f);
        layer_left_hint.GetComponent<TweenPosition>().to = new Vector3 (50f, -17f, 0f);
        layer_left_hint.GetComponent<Image>().enabled = true;
        GameObject.Find("jhilri_inposition").GetComponent<TweenScale>().enabled = true;
    }
}
