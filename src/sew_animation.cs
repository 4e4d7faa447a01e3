/*
 * Animates the sewing tool and hands control to the next tray. SewAnimation tilts the tool, plays
 * particles, swaps its parent's images, and returns it to tray_sew tagged as draggable. MoveBack
 * parks it in the tray untagged. After 0.35 s ChangeImages hides it, sets
 * ToolLockCount_2.global_ToolNo, and starts ToolsMoveOut_2 on the tray.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class sew_animation : MonoBehaviour {

	ToolsMoveOut_2 _toolsMoveOutScript;
	public GameObject GameManager;
	public GameObject tray_sew;
	OnCollision_Script _CollsionScript;
	ToolsMoveIn_2 _toolsMoveInScript;

	ToolLockCount_2 _toolLockCount;
	public GameObject parent;

	void Start () {

		_toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2> ();
		_CollsionScript = GameManager.GetComponent<OnCollision_Script> ();
		_toolsMoveInScript = GameManager.GetComponent<ToolsMoveIn_2> ();

		_toolLockCount = GameManager.GetComponent<ToolLockCount_2> ();
	
	}

	IEnumerator SewAnimation(string type)
	{
		yield return new WaitForSeconds (0.2f);

		iTween.RotateTo (gameObject, iTween.Hash ("z", 12, "time", 0.1f,"islocal",true,"easetype",iTween.EaseType.easeInOutSine));


		yield return new WaitForSeconds (0.1f);

		_CollsionScript.StartCoroutine ("PlayParticles", GameObject.Find("moving_sew").transform.parent.gameObject);


		// For "Vein", child 0's image is hidden and child 1's is shown; any other type only shows
		// child 0.
		if (type == "Vein") {
			
			gameObject.transform.parent.GetChild (0).GetComponent<Image> ().enabled = false;
			gameObject.transform.parent.GetChild (1).GetComponent<Image> ().enabled = true;

		} else {
			
			gameObject.transform.parent.GetChild (0).GetComponent<Image> ().enabled = true;

		}

		iTween.RotateTo (gameObject, iTween.Hash ("z", 0, "time", 0.1f,"islocal",true,"easetype",iTween.EaseType.easeInOutSine));

		yield return new WaitForSeconds (0.5f);

		// Retagging lets scissor_collider.Sew_Drag move the tool again.
		gameObject.tag = "MovingToolsTag";

		transform.parent = tray_sew.transform;

	}

	IEnumerator MoveBack(string nexttool)
	{
		yield return new WaitForSeconds (1.3f);

		gameObject.transform.parent = tray_sew.transform;

		tray_sew.tag = "TraySew";

		gameObject.tag = "Untagged";

		iTween.MoveTo (gameObject, iTween.Hash ("position",new Vector3(0,0,0), "time", 0.35f,"islocal",true));

		StartCoroutine ("ChangeImages", nexttool);

	}

	IEnumerator ChangeImages(string nextool)
	{

		// Waits out the 0.35 s return tween started in MoveBack before hiding the image.
		yield return new WaitForSeconds (0.35f);

		print (nextool);

		gameObject.GetComponent<Image> ().enabled = false;

		// "tray_tongs" selects tool number 9; any other name selects 12.
		if (nextool == "tray_tongs") {
			_toolLockCount.global_ToolNo = 9;
			_toolsMoveOutScript.StartCoroutine ("ToolMoveOut", tray_sew);
		} else {			
			_toolLockCount.global_ToolNo = 12;
			_toolsMoveOutScript.StartCoroutine ("ToolMoveOut", tray_sew);
		}



	}

	void Update()
	{
		// Pressing Y runs MoveBack toward tray_medicine directly.
		if (Input.GetKeyDown (KeyCode.Y)) {
			StartCoroutine (MoveBack("tray_medicine"));
		}

	}

}
