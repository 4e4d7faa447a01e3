/*
 * A Unity component on a hand tray that reacts when its trigger collider is hit by the heart (held
 * in tongs) or by the skeleton. It reparents the arriving object to the tray, tweens it into place
 * with iTween, and starts MoveBackTray, which slides the tray out and prepares the next step.
 * bring_freshheart slides the tray back in and reveals the fresh-heart target. Objects are found
 * by name or tag at run time, so they must exist in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class handtray_animation : MonoBehaviour
{
	public GameObject tray_tongs;

	GameObject heart_machine;
	HeartMachine_Animation _heartmachine_ani;

	SoundController _soundcontroller;

	GameObject heart;
		
	void Start()
	{
		// Assumes the heart machine is the first child of this tray's parent, so reordering
		// siblings changes what is found.
		heart_machine = gameObject.transform.parent.GetChild(0).gameObject;
		_heartmachine_ani = heart_machine.GetComponent<HeartMachine_Animation>();

		_soundcontroller = FindObjectOfType<SoundController>();
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		//BRING HEART
		if (gameObject.tag == "HandTrayColliderTag" && collider.name == "Heart")
		{
			print("Heart/Tongs collided with tray");

            // The collider named Heart is a child of the tongs, so the whole tongs object is moved
            // onto the tray.
            GameObject tongs = collider.transform.parent.gameObject;
			tongs.transform.parent = gameObject.transform;
			// Turning off the tray collider stops any further trigger entries while the tray
			// carries its load.
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			tongs.transform.GetChild(0).tag = "Untagged";
            iTween.ScaleTo(tongs, iTween.Hash("scale",new Vector3(0.75f,0.75f,0.75f),
                                              "time", 0.6f, "islocal", true));
            iTween.MoveTo(tongs, iTween.Hash("position", new Vector3(-114f, 96f,0),
                                             "time", 0.6f, "islocal", true));
			iTween.RotateTo(tongs, iTween.Hash("z", 27, "time", 0.6f, "islocal", true));
			// Started by name, so the string must match the method name; the argument chooses the
			// branch in MoveBackTray.
			StartCoroutine("MoveBackTray", "heart");
		}


		//BRING SKELETON
		if (gameObject.tag == "HandTrayColliderTag" && collider.name == "skeleton")
		{
			print("Skeleton collided with tray");
			collider.GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("skeletonback_collider").transform.GetChild(0).GetComponent<Image>().enabled = false;

			collider.transform.tag = "Untagged";
			collider.transform.parent = gameObject.transform;
			iTween.ScaleTo(collider.gameObject, iTween.Hash("scale", new Vector3(0.75f, 0.75f, 0.75f),
													  "time", 0.6f, "islocal", true));
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(-45.0f, 164f, 0),
			                                  "time", 0.6f, "islocal", true));
			iTween.RotateTo(collider.gameObject, iTween.Hash("z", 295, "time", 0.6f, "islocal", true));
			StartCoroutine("MoveBackTray", "skeleton");	
		}
	}

	IEnumerator MoveBackTray(string body_part)
	{	
		// The tray starts leaving 0.4 s in, while the 0.6 s pickup tweens are still running.
		yield return new WaitForSeconds(0.4f);
		_soundcontroller.PlayPopupWooshSound();
		
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(750, -480, 0), "time", 1.8f,
		                                       "islocal", true));

		if (body_part == "heart")
		{
			// Index 1 relies on the tongs having been added as the tray's second child in
			// OnTriggerEnter2D.
			GameObject tongs = gameObject.transform.GetChild(1).gameObject;
			heart = tongs.transform.GetChild(0).gameObject;
        

			// The heart is moved onto the tray before the tongs leave, so it stays behind on the
			// tray.
			heart.transform.parent = gameObject.transform;
			tongs.transform.parent = tray_tongs.transform;
			iTween.MoveTo(tray_tongs, iTween.Hash("position", new Vector3(550, 60, 0), "time", 1,
			                                      "islocal", true));
		
			tongs.tag = "Untagged";
			heart.tag = "FreshHeartTag";

			_heartmachine_ani.StartCoroutine("bring_heartmachine");

			// Two seconds is longer than the 1.8 s tray slide, so the slide has finished.
			yield return new WaitForSeconds(2);

			heart.GetComponent<Image>().sprite = Resources.Load<Sprite>("Zoom_Gameplay_2/heart insides/heart/1");
            iTween.RotateTo(heart,iTween.Hash("z",0, "time", 1,"islocal",true));
			iTween.MoveTo(heart, iTween.Hash("position", new Vector3(-82, 188f, 0), "time", 1, "islocal", true));
			tongs.transform.localScale = new Vector3(1, 1, 1);
			tongs.transform.localPosition = new Vector3(0, 0, 0);
			iTween.RotateTo(tongs, iTween.Hash("z", 0, "time", 0.1f, "islocal", true));
            // The tongs are reset and hidden under tray_tongs, whose image is shown in their
            // place.
            tongs.SetActive(false);
			tray_tongs.GetComponent<Image>().enabled = true;
			tray_tongs.tag = "TrayTongs";
			tongs.GetComponent<BoxCollider2D>().enabled = true;

			GameObject vein_c = GameObject.Find("vein_colliders");
			// Expects at least four children under vein_colliders, each with a fourth child
			// carrying an Image.
			for (int i = 0; i < 4; i++)
				vein_c.transform.GetChild(i).GetChild(3).GetComponent<Image>().enabled = true;
		}
		else
		{
			// Waits 1 s into the 1.8 s slide before hiding the tray's first-child image.
			yield return new WaitForSeconds(1);
			gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
			GameObject.Find("moving_jhilri").tag = "MovingToolsTag";
			GameObject.Find("jhilri_inposition").GetComponent<TweenScale>().enabled = true;
			GameObject.Find("jhilri_hint").GetComponent<Image>().enabled = true;

			//display lung cut points so you can cut			
			GameObject.FindGameObjectWithTag("LungColliderTag_right").transform.GetChild(0).GetComponent<Image>().enabled = true;
		}
	}


	IEnumerator bring_freshheart()
	{
		yield return new WaitForSeconds(2);
		
		print("Bringing fresh heart");		
		// The tag is set here so the lookup by tag after the one-second wait finds this object.
		GameObject.Find("freshheart_collider").tag = "FreshHeartColliderTag";
		// Only x changes to 190; the current local y is kept.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(190, gameObject.transform.localPosition.y,0),
		                                      "time", 1.8f, "islocal", true));
		_soundcontroller.PlayPopupWooshSound();
		
		yield return new WaitForSeconds(1);
		GameObject.FindGameObjectWithTag("FreshHeartColliderTag").transform.GetChild(0).GetComponent<Image>().enabled = true;
	}
}
