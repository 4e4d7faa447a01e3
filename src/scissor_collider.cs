/*
 * Handles trigger hits on an operation target from three dragged tools: moving_scissors, pieces
 * tagged PipeTag, and moving_sew. The counters cut, sew and pipe_childno are static, so every
 * instance of this script shares them. Each instance's Start resets them, and the targets then
 * count four cuts, four pipes and four stitches between them. Each hit parks the tool under the
 * target, disables the target's collider and hint image, and plays sounds and animations through
 * other components. The fourth hit of each kind unlocks the next stage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scissor_collider : MonoBehaviour {

	public GameObject moving_scissor;
	public GameObject heart;
	public GameObject everything;
	public GameObject heart_machine;
	public GameObject moving_sew;
	public GameObject tray_scissor;
	private GameObject scissor_cut;

	private sew_animation _sewing_ani;
	private OnCollision_Script _CollsionScript;
	public GameObject GameManager;
	private Heart_Animation _heartani;
	private SoundController _soundcontroller;

	/// <summary>
	/// Counts down from 4 as pipes land. At 3, 2 and 1 it asks HeartMachine_Animation for the next
	/// pipe; at 0 it starts the heartbeat and the fresh-heart tray.
	/// </summary>
	private static int pipe_childno = 4;
	private static int cut;
	private static int sew;

	private scissor_animation _scissoranimation;

	private HeartMachine_Animation _heartmachine_ani;
	private handtray_animation _handtray_ani;

	private Component[] colliders;

	void Start () {

		cut = 0;

		pipe_childno = 4;

		sew = 0;

		_scissoranimation = moving_scissor.GetComponent<scissor_animation> ();
		_heartmachine_ani = heart_machine.GetComponent<HeartMachine_Animation> ();
		// Expects the handtray_animation on the second child of the heart machine's parent.
		_handtray_ani = heart_machine.transform.parent.GetChild(1).GetComponent<handtray_animation>();

		_sewing_ani = moving_sew.transform.GetComponent<sew_animation> ();

		_CollsionScript = GameManager.GetComponent<OnCollision_Script> ();

		_heartani = heart.GetComponent<Heart_Animation> ();

		_soundcontroller = FindObjectOfType<SoundController> ();

	}

	void OnTriggerEnter2D(Collider2D collider){

		// cut < 4 ignores any further scissor hits once all four cuts are done.
		if (gameObject.tag == "ScissorColliderTag" && collider.name == "moving_scissors" && cut <4) {

			print ("Scissor Collide");

			_CollsionScript.StartCoroutine ("ScaleTool", collider.gameObject);

			cut++;

			print ("Cut"+cut);

			gameObject.transform.GetChild (2).GetComponent<Image> ().enabled = false;
			// Disabling this target's collider stops the same target from counting twice.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;

			_scissoranimation.StartCoroutine("ScissorAnimation",gameObject);

			scissor_cut = gameObject.transform.GetChild (0).gameObject;

			_soundcontroller.PlayButtonTapSound ();

			// Only on the first cut does the scissors' current parent lose its tag.
			if(cut == 1)
			collider.transform.parent.tag = "Untagged";

			// After reparenting, the iTween positions below are local to this target.
			collider.transform.parent = gameObject.transform;

			if (cut == 1 || cut == 2) {

				iTween.MoveTo (collider.gameObject, iTween.Hash ("position", new Vector3 (-80f, -135f, 0f), "time", 1f, "islocal", true));

				iTween.RotateTo (collider.gameObject, iTween.Hash ("z", -45, "time", 1f, "islocal", true));
			}

			if (cut == 3) {
				iTween.MoveTo (collider.gameObject, iTween.Hash ("position", new Vector3 (-100f, 122f, 0f), "time", 1f, "islocal", true));

				iTween.MoveTo (collider.gameObject, iTween.Hash ("position", new Vector3 (-40f, -145f, 0f), "time", 1f, "islocal", true));

				iTween.RotateTo (collider.gameObject, iTween.Hash ("z", -30, "time", 1f, "islocal", true));
			}

			if (cut == 4) {

				iTween.MoveTo (collider.gameObject, iTween.Hash ("position", new Vector3 (100f, -100f, 0f), "time", 1f, "islocal", true));

				iTween.RotateTo (collider.gameObject, iTween.Hash ("z", 23, "time", 1f, "islocal", true));

			}

			StartCoroutine ("ShowCut");

			// After 1.3 s ScissorOrginalPosition straightens the scissors, returns them to
			// tray_scissor and enables the next target.
			StartCoroutine ("ScissorOrginalPosition",collider);

			// On the fourth cut this stops the bad heartbeat, sends the scissors back, enables
			// every BoxCollider2D under this target's parent, and shows the tong hint after 3 s.
			if (cut == 4) {
				_heartani.CancelInvoke ("badheartbeat");

				print ("ScissorGoBack");
				_scissoranimation.StartCoroutine ("MoveBackScissor");

				_soundcontroller.particlesEffect ();

				colliders = gameObject.transform.parent.GetComponentsInChildren<BoxCollider2D> ();

				foreach (BoxCollider2D boxcollider in colliders) {
					boxcollider.enabled = true;
				}

				Invoke ("TongHint_1", 3f);


			}

		}

		if (gameObject.tag == "ScissorColliderTag" && collider.tag == "PipeTag") {

			print ("pipe collision");

			_CollsionScript.StartCoroutine ("ScaleTool", collider.gameObject);

			pipe_childno--;

			_soundcontroller.PlayButtonTapSound ();

			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			// Both colliders are turned off and the pipe is untagged, so this pair cannot trigger
			// again.
			collider.transform.GetComponent<BoxCollider2D> ().enabled = false;

			gameObject.transform.GetChild (3).GetComponent<Image> ().enabled = false;

			collider.transform.tag = "Untagged";

			collider.transform.parent = gameObject.transform;

			iTween.MoveTo (collider.gameObject, iTween.Hash ("position", new Vector3(-50f,-167f,0f), "time", 0.1f,"islocal",true));

			_CollsionScript.StartCoroutine ("PlayParticles", gameObject);

			if (pipe_childno == 3 || pipe_childno == 2 || pipe_childno == 1) {

				_heartmachine_ani.StartCoroutine ("bring_nextpipe", pipe_childno);

			}


			if (pipe_childno == 0) {


				_heartmachine_ani.InvokeRepeating ("heartbeat_start", 0.5f, 0.5f);

				_handtray_ani.StartCoroutine ("bring_freshheart");

				_soundcontroller.particlesEffect ();

			}

		}

		if (gameObject.tag == "ScissorColliderTag" && collider.name == "moving_sew") {

			print ("Sew Vein Collider");

			_CollsionScript.StartCoroutine ("ScaleTool", collider.gameObject);

			sew++;

			gameObject.GetComponent<BoxCollider2D> ().enabled = false;

			gameObject.transform.GetChild (2).GetComponent<Image> ().enabled = false;

			collider.transform.parent.tag = "Untagged";

			collider.gameObject.tag = "Untagged";


			collider.transform.parent = gameObject.transform;

			iTween.MoveTo (collider.gameObject, iTween.Hash ("position", new Vector3(10f,-65f,0f), "time", 0.1f,"islocal",true));

			_soundcontroller.PlayStitchesSound ();

			_sewing_ani.StartCoroutine ("SewAnimation","Vein");



			// Only the fourth stitch sends the tool back, selecting tray_tongs as the next tool,
			// and moves the targets into the heart's hierarchy.
			if (sew == 4) {

				_soundcontroller.particlesEffect ();

				_sewing_ani.StartCoroutine ("MoveBack","tray_tongs");

				StartCoroutine(TongHint_2());
			
				// The heart's index is read before reparenting. The targets' parent is then placed
				// two slots after it, under the first child of everything's first child.
				int sibling_index = heart.transform.GetSiblingIndex () + 2;

				gameObject.transform.parent.SetParent (everything.transform.GetChild(0).GetChild(0));
				gameObject.transform.parent.SetSiblingIndex (sibling_index);




			}

		}

	}

	public void TongHint_1()
	{
		GameObject.Find ("tong_hint").GetComponent<Image> ().enabled = true;
	}

	IEnumerator TongHint_2()
	{
		yield return new WaitForSeconds (4);

		GameObject.Find ("tong_hint2").GetComponent<Image> ().enabled = true;

	}

	IEnumerator ShowCut()
	{
		yield return new WaitForSeconds (0.6f);

		scissor_cut.transform.GetComponent<Image> ().enabled = true;

	}

	IEnumerator ScissorOrginalPosition(Collider2D collider)
	{
		yield return new WaitForSeconds (1.3f);

		iTween.RotateTo (collider.gameObject, iTween.Hash ("z", 0, "time", 1f, "islocal", true));
		iTween.RotateTo (collider.transform.GetChild (0).gameObject, iTween.Hash ("z", 0, "time", 1f, "islocal", true));
		iTween.RotateTo (collider.transform.GetChild (1).gameObject, iTween.Hash ("z", 0, "time", 1f, "islocal", true));

		collider.transform.parent = tray_scissor.transform;

		if (cut < 4) {
			// The next target is the sibling at index cut. After the first cut (cut 1), child 1 is
			// enabled, and so on up to child 3; after the fourth cut none is enabled.
			gameObject.transform.parent.GetChild (cut).GetComponent<BoxCollider2D> ().enabled = true;
		}

	}


	/// <summary>
	/// Moves a tool tagged MovingToolsTag to the mouse position, projected 10 units in front of the
	/// main camera.
	/// </summary>
	public void Sew_Drag(GameObject sew){
		if (sew.tag == "MovingToolsTag") {
			print ("Sew Drag");
			sew.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}

}
