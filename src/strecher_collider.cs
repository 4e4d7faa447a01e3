/*
 * When moving_strecher enters this target tagged StrecherColliderTag, the TweenScale on the tool's
 * parent is removed, the tool is scaled through OnCollision_Script and parked under this target,
 * and prog_bar's TweenPosition plays forward.
 */
using UnityEngine;
using UnityEngine.UI;


public class strecher_collider : MonoBehaviour {

	public GameObject GameManager;

	OnCollision_Script _CollsionScript;

	public GameObject prog_bar;

	SoundController _soundcontroller;


	// Use this for initialization
	void Start () {

		_CollsionScript = GameManager.GetComponent<OnCollision_Script> ();

		_soundcontroller = FindObjectOfType<SoundController> ();
	}



	void OnTriggerEnter2D(Collider2D collider){
		if (gameObject.tag == "StrecherColliderTag" && collider.name == "moving_strecher") {


			_soundcontroller.PlayButtonTapSound ();

			Destroy (collider.transform.parent.GetComponent<TweenScale> ());

			_CollsionScript.StartCoroutine ("ScaleTool", collider.gameObject);

			print ("Strecher Collision!");

			gameObject.transform.GetChild (0).GetComponent<Image> ().enabled = false;

			collider.transform.GetChild (0).GetChild(1).GetComponent<Image> ().enabled = true;


			// Disabling this collider means the trigger fires once per target.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;

			collider.transform.parent.tag = "Untagged";

			collider.transform.parent = gameObject.transform;

			iTween.MoveTo (collider.gameObject, iTween.Hash ("position", new Vector3(-193f, 16f, 0f), "time", 0.1f,"islocal",true));


			prog_bar.GetComponent<TweenPosition> ().PlayForward ();

		}
	}


}
