/*
 * Handles the tongs after their use on the heart. The tool follows the pointer only while tagged
 * MovingToolsTag; TongAni pulses its child, starts particles, a repeating heartbeat and its sound,
 * then hands off to MoveBack. MoveBack and ChangeImages put the tongs back into their tray, send
 * the tray out without a follow-up tool, set the tool counter to 11 and enable the next step's
 * hints.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TongAnimation : MonoBehaviour
{

		public GameObject heart;
		public GameObject GameManager;
		public GameObject tray_tongs;

		OnCollision_Script _CollsionScript;
		ToolsMoveOut_2 _toolsMoveOutScript;
		ToolLockCount_2 _ToolLockCountScript;

		SoundController _soundcontroller;

		void Start ()
		{
				_CollsionScript = GameManager.GetComponent<OnCollision_Script> ();
				_toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2> ();
				_ToolLockCountScript = GameManager.GetComponent<ToolLockCount_2> ();
		_soundcontroller = FindObjectOfType<SoundController>();

		}


		public void MovingTongDrag ()
	{
				print ("Begin Tong Drag");
				if (this.gameObject.tag == "MovingToolsTag") {

						this.gameObject.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));
				}
	}

		IEnumerator TongAni ()
		{
				yield return new WaitForSeconds (1.3f);

				this.gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds (1.5f);
		this.gameObject.transform.GetChild(0).GetComponent<TweenScale>().enabled = false;
		_CollsionScript.StartCoroutine ("PlayParticles", heart);
				_soundcontroller.particlesEffect();
				// freshheartbeat first runs after 0.5 s and then every 1.5 s; nothing in this
				// class stops it.
				heart.GetComponent<Heart_Animation>().InvokeRepeating("freshheartbeat",0.5f,1.5f);
		_soundcontroller.PlayHeartBeat();
				StartCoroutine ("MoveBack");
		}



		IEnumerator MoveBack ()
		{
				yield return new WaitForSeconds (2.5f);
				this.gameObject.GetComponent<Image> ().enabled = true;
		this.gameObject.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		// The tray is placed at local (-7, 60, 0), then the tongs are parented to it and tweened
		// to its local origin over 1 s.
		tray_tongs.transform.localPosition  = new Vector3(-7f,60f,0f);
				this.gameObject.transform.parent = tray_tongs.transform;			
				iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (0f, 0, 0), "time", 1f, "islocal", true));
				StartCoroutine ("ChangeImages");
				// Untagging stops MovingTongDrag from moving the tongs during and after the
				// return.
				this.gameObject.tag = "Untagged";

		}

		IEnumerator ChangeImages ()
		{
				yield return new WaitForSeconds (0.15f);
				this.gameObject.GetComponent<Image> ().enabled = false;
		tray_tongs.GetComponent<Image> ().enabled = true;
				// With this tag, ToolMoveOut brings in no next tool after the tray slides out.
				tray_tongs.tag ="MovingToolsTag";
				_toolsMoveOutScript.StartCoroutine ("ToolMoveOut", tray_tongs);
				// EnableNextTool reads index global_ToolNo - 1, so its next call highlights
				// trayTools[10], the eleventh tray tool.
				_ToolLockCountScript.global_ToolNo = 11;
				GameObject moving_jhilri = GameObject.Find ("moving_jhilri");
				moving_jhilri.tag = "JhilriClickTag2";
				moving_jhilri.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
				moving_jhilri.transform.GetChild(0).GetComponent<TweenScale>().enabled = true;

		GameObject lung_c = GameObject.Find("lung_collider");
		// Retargets the lung hint's tween to run from x -100 to 40 after a 1 s delay, then shows
		// its image.
		lung_c.transform.GetChild(0).GetChild(0).GetComponent<TweenPosition>().from= new Vector3(-100f,0f,0f);
		lung_c.transform.GetChild(0).GetChild(0).GetComponent<TweenPosition>().to= new Vector3(40f,0f,0f);
		lung_c.transform.GetChild(0).GetChild(0).GetComponent<TweenPosition>().delay=1f;
		lung_c.transform.GetChild(0).GetChild(0).GetComponent<Image>().enabled = true;

		}
}
