/*
 * Drives a click-operated spreader on the wound. While the handle carries any tag other than
 * "Untagged", each click widens the open-wound and inner heart images and pushes the panel and
 * body apart; once the handle is untagged, clicks narrow them back. Both directions tilt the
 * handle, play a tap sound and send 0.11 to the progress bar. The ninth widening click sends the
 * tray out and shows the next hint, while narrowing to zero width makes the spreader leave with
 * its tray and then arms the stitch targets.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StrecherAnimation : MonoBehaviour
{
	GameObject body;
	GameObject panel;
	GameObject handle;
	public GameObject open_wound;
	public GameObject GameManager;
	public GameObject tray_strecher;
	public GameObject stitches_c;
	public GameObject strecher_c;
	GameObject yellow_heart;
	Image openwound_img;
	Image yellowheart_img;

	/// <summary>
	/// Static, so all instances share one count; Start resets it, and only widening-mode clicks
	/// raise it.
	/// </summary>
	static int clicks;
	ToolsMoveOut_2 _toolsMoveOutScript;
	ToolsMoveIn_2 _toolsMoveInScript;
	static bool strecher_goback;
	OnCollision_Script _CollsionScript;

	public GameObject tray_sew;

	SoundController _soundcontroller;
	public GameObject progress_bar;
	ProgressBarScipt bar_script;


	/// <summary>
	/// Guards the closing finish so particles and StrecherGoBack start once even if more clicks
	/// arrive.
	/// </summary>
	bool strecher_back;

		void Start ()
		{
				clicks = 0;

				_toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2> ();
				_toolsMoveInScript = GameManager.GetComponent<ToolsMoveIn_2> ();
				// Child order is assumed: child 0 is the body with the handle as its first child,
				// child 1 is the panel, and the body's child 1 holds the hint image hidden later.
				body = this.gameObject.transform.GetChild (0).gameObject;
				handle = body.transform.GetChild (0).gameObject;
				panel = this.gameObject.transform.GetChild (1).gameObject;

				yellow_heart = open_wound.transform.GetChild (0).gameObject;
				openwound_img = open_wound.GetComponent<Image> ();
				yellowheart_img = yellow_heart.GetComponent<Image> ();

				clicks = 0;
				strecher_goback = false;

				_CollsionScript = GameManager.GetComponent<OnCollision_Script> ();
		_soundcontroller = FindObjectOfType<SoundController> ();
		bar_script = progress_bar.GetComponent<ProgressBarScipt> ();




		}
	
		public void handle_click ()
		{

		// The handle's tag selects the mode: any tag means widening, "Untagged" means narrowing;
		// nothing in this class changes that tag.
		if (handle.tag != "Untagged") {
						clicks++;
						print ("strecher" + clicks);
						// Widening stops once the width passes 603: if it started at 0, nine
						// clicks would take it to 630, after which this check fails and further
						// clicks change nothing here.
						if (openwound_img.GetComponent<RectTransform> ().sizeDelta.x <= 603) {
				_soundcontroller.PlayButtonTapSound();
				bar_script.ShowProgress(11f/100f);
								StartCoroutine ("RotateHandle");
								// Moves are relative to the current local x, so each click spreads
								// panel and body a further 18 units apart.
								iTween.MoveTo (panel, iTween.Hash ("position", new Vector3 (panel.transform.localPosition.x - 18, 0, 0), "time", 0.1f, "islocal", true));
								iTween.MoveTo (body, iTween.Hash ("position", new Vector3 (body.transform.localPosition.x + 18, 0, 0), "time", 0.1f, "islocal", true));
				
								openwound_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (openwound_img.GetComponent<RectTransform> ().sizeDelta.x + 70f, openwound_img.GetComponent<RectTransform> ().sizeDelta.y);
			
								if (yellowheart_img.GetComponent<RectTransform> ().sizeDelta.x <= 384) {
										yellowheart_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (yellowheart_img.GetComponent<RectTransform> ().sizeDelta.x + 46f, yellowheart_img.GetComponent<RectTransform> ().sizeDelta.y);
								}
						} 


						// Counted apart from the width check, so the finish fires on the ninth
						// widening-mode click even if the width had already stopped growing; ==
						// limits it to one firing.
						if (clicks == 9) {
					_soundcontroller.particlesEffect();
								StartCoroutine ("JhilriHint");
								_toolsMoveOutScript.StartCoroutine ("ToolMoveOut", tray_strecher);
								_CollsionScript.StartCoroutine ("PlayParticles", strecher_c);
						body.transform.GetChild(1).GetComponent<Image>().enabled = false;
				progress_bar.GetComponent<TweenPosition>().PlayReverse();
				bar_script.StartCoroutine("EmptyBar");
						}



				
				} else {
						print ("Close up the strecher");

						if (openwound_img.GetComponent<RectTransform> ().sizeDelta.x > 0) {
				_soundcontroller.PlayButtonTapSound();
								StartCoroutine ("RotateHandle");
				bar_script.ShowProgress(11f/100f);
								iTween.MoveTo (panel, iTween.Hash ("position", new Vector3 (panel.transform.localPosition.x + 18, 0, 0), "time", 0.1f, "islocal", true));
								iTween.MoveTo (body, iTween.Hash ("position", new Vector3 (body.transform.localPosition.x - 18, 0, 0), "time", 0.1f, "islocal", true));
				
								openwound_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (openwound_img.GetComponent<RectTransform> ().sizeDelta.x - 70f, openwound_img.GetComponent<RectTransform> ().sizeDelta.y);
			
								if (yellowheart_img.GetComponent<RectTransform> ().sizeDelta.x >= 0) {
										yellowheart_img.GetComponent<RectTransform> ().sizeDelta = new Vector2 (yellowheart_img.GetComponent<RectTransform> ().sizeDelta.x - 46f, yellowheart_img.GetComponent<RectTransform> ().sizeDelta.y);
								}
								
								// Exact comparison: the width reaches 0 only after as many
								// narrowing steps of 70 as widening ones, e.g. 630 needs nine
								// clicks.
								if (openwound_img.GetComponent<RectTransform> ().sizeDelta.x == 0 && !strecher_back) {
										print ("Strecher back");
							_soundcontroller.particlesEffect();
										_CollsionScript.StartCoroutine ("PlayParticles", strecher_c);
										StartCoroutine ("StrecherGoBack");
										strecher_back = true;
							body.transform.GetChild(1).GetComponent<Image>().enabled = false;
					progress_bar.GetComponent<TweenPosition>().PlayReverse();
								}
						}
				}


		}

		/// <summary>
		/// The 0.11 s wait just outlasts the 0.1 s tilt, so the return to 0 starts after the tilt
		/// ends.
		/// </summary>
		IEnumerator RotateHandle ()
		{
				iTween.RotateTo (handle, iTween.Hash ("z", 30, "time", 0.1f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (0.11f);
				iTween.RotateTo (handle, iTween.Hash ("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));				
		}

		IEnumerator StrecherGoBack ()
		{
				yield return new WaitForSeconds (1f);
				// After reparenting, the positions below are local to the tray: drop to y -15,
				// then slide 1000 units right over 0.3 s.
				this.gameObject.transform.parent = tray_strecher.transform;			
				iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.localPosition.x, -15, 0), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));	
				yield return new WaitForSeconds (0.11f);
				iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3 (this.gameObject.transform.localPosition.x + 1000, -15, 0), "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));	
				StartCoroutine ("Stitch_colliders_hints");	
		}

		IEnumerator JhilriHint ()
		{
				yield return new WaitForSeconds (1.5f);
				print ("JhilriHint");
				// Returns null when no active object has this tag, so one whose first child holds
				// an Image must exist 1.5 s after the finish.
				GameObject jhilri_coll = GameObject.FindGameObjectWithTag ("JhilriColliderTag_left");
				jhilri_coll.transform.GetChild(0).GetComponent<Image>().enabled = true;

		}

		/// <summary>
		/// Brings the sewing tray in and starts its scale tween, then a second later arms the
		/// stitch targets.
		/// </summary>
		IEnumerator Stitch_colliders_hints ()
		{
				yield return new WaitForSeconds (1f);
				_toolsMoveInScript.StartCoroutine ("ToolMoveIn",tray_sew);
		tray_sew.GetComponent<TweenScale>().enabled = true;
				yield return new WaitForSeconds (1f);
				// Assumes stitches_c has at least eight children, each with a BoxCollider2D and a
				// first child carrying the hint Image.
				for (int i = 0; i < 8; i++) {
						stitches_c.transform.GetChild (i).tag = "StitchCutColliderTag";
						stitches_c.transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = true;
						stitches_c.transform.GetChild (i).GetChild (0).GetComponent<Image> ().enabled = true;
				}
		}
}
