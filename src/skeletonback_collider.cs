/*
 * Reacts when a piece tagged SkeletonGoBackColliderTag reaches this target tagged
 * SkeletonColliderTag. The piece snaps back under skeleton_cut, the tray slides, and the clips
 * tray moves in. Every clip collider is then enabled and retagged, and their hint images appear a
 * second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class skeletonback_collider : MonoBehaviour {

	public GameObject skeleton_cut;
	public GameObject clip_collider;
	public GameObject GameManager;

	ToolsMoveIn_2 _toolsmovein;
	SoundController _soundcontroller;

	private Component[] clip_colliders;

	void Start () {

		_toolsmovein = GameManager.GetComponent<ToolsMoveIn_2> ();

		_soundcontroller = FindObjectOfType<SoundController> ();
	}

	void OnTriggerEnter2D(Collider2D collider){

		if (gameObject.tag == "SkeletonColliderTag" && collider.tag == "SkeletonGoBackColliderTag") {

			print ("Skeleton go back collision");

			_soundcontroller.PlayButtonTapSound ();

			Destroy (gameObject.transform.GetChild (0).gameObject);
			// With its collider disabled, this target reacts to only one hit.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			collider.transform.parent = skeleton_cut.transform;

			iTween.ScaleTo(collider.gameObject,iTween.Hash("scale",new Vector3(1f,1f,1f),"time",1f,"islocal",true) );

			iTween.MoveTo(collider.gameObject,iTween.Hash("position",new Vector3(-4f,-6f,0f),"time",1f,"islocal",true) );

			iTween.RotateTo (collider.gameObject, iTween.Hash ("z", 0, "time", 1f, "islocal", true));

			iTween.MoveTo (GameObject.Find("tray"), iTween.Hash ("position", new Vector3 (596, -480, 0), "time", 0.4f,"islocal",true));

			_soundcontroller.PlayPopupWooshSound ();

			_toolsmovein.StartCoroutine ("ToolMoveIn", GameObject.Find ("tray_clips"));

			// The colliders are kept in a field because ClipHints reads them after its 1 s wait;
			// each clip's third child holds its hint image.
			clip_colliders = clip_collider.transform.GetComponentsInChildren<BoxCollider2D> ();


			foreach (BoxCollider2D boxcollider in clip_colliders) {
				boxcollider.enabled = true;
				boxcollider.tag = "PlierColliderTag";

			}

			StartCoroutine ("ClipHints");

		}

	}

	IEnumerator ClipHints()
	{
		yield return new WaitForSeconds (1f);

		foreach (BoxCollider2D boxcollider in clip_colliders) {

			boxcollider.transform.GetChild (2).GetComponent<Image> ().enabled = true;

		}

	}

}
