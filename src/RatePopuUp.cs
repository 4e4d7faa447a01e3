/*
 * Runs a rate-the-app popup by sliding the parent panel with iTween. PLAYED_ONCE and RATE_CLICKED
 * in PlayerPrefs decide the flow. On a first play, either button sets PLAYED_ONCE and loads
 * SelectionScreen. Later, a button dismisses the panel through BackE, which chains into
 * AppearPopupE to show it again after a random delay, until Rate has been pressed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class RatePopuUp : MonoBehaviour {

	public GameObject parent;

	/// <summary>
	/// Gates the show loop. AppearPopupE clears it after one slide-in, and BackE sets it back to
	/// true before scheduling the next show.
	/// </summary>
	bool appear = true;
	void Start () {

		// The popup schedules itself on scene start only after a first play has been recorded.
		if (MyUtils.GetBool (MyConstants.PLAYED_ONCE)) {
			StartCoroutine (AppearPopupE ());
		}
	
	}
	
	void Update () {
	
	}

	public void Rate()
	{
		if (!MyUtils.GetBool (MyConstants.PLAYED_ONCE)) {
			MyUtils.SetBool (MyConstants.PLAYED_ONCE, true);

			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");

			// Once RATE_CLICKED is saved, AppearPopupE no longer shows the panel, so BackE's
			// follow-up show does nothing.
			MyUtils.SetBool (MyConstants.RATE_CLICKED, true);

			Application.LoadLevel ("SelectionScreen");

			StartCoroutine (BackE ());

		} else {
			
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");

			MyUtils.SetBool (MyConstants.RATE_CLICKED, true);

			StartCoroutine (BackE ());
		}
		
	}

	public void Later()
	{
		print ("Later Clicked");

		print (MyUtils.GetBool(MyConstants.PLAYED_ONCE));

		// Before PLAYED_ONCE is set, Later only records it and changes scene; after that it just
		// dismisses the panel.
		if (!MyUtils.GetBool (MyConstants.PLAYED_ONCE)) {

			print ("Chnage Scene");
			
			MyUtils.SetBool (MyConstants.PLAYED_ONCE, true);

			Application.LoadLevel ("SelectionScreen");

		} else {

			print ("Go Back");

			StartCoroutine (BackE ());
		}



	}

	IEnumerator RateE()
	{
		yield return new WaitForSeconds (1f);

	}

	IEnumerator LaterE()
	{
		yield return new WaitForSeconds (1f);

	}


	IEnumerator BackE()
	{
		yield return new WaitForSeconds (0.5f);

		// Nudges the panel up to local y 100 over 0.2 s, then 0.15 s later moves it down to y
		// -1200 over 0.4 s.
		iTween.MoveTo (parent.gameObject, iTween.Hash ("position", new Vector3 (0, 100, 0), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.15f);

		iTween.MoveTo (parent.gameObject, iTween.Hash ("position", new Vector3 (0, -1200, 0), "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.5f);

		appear = true;

		StartCoroutine (AppearPopupE ());

	}


	IEnumerator AppearPopupE()
	{
		yield return new WaitForSeconds (1f);

		if (!MyUtils.GetBool (MyConstants.RATE_CLICKED)) {

			while (appear) {

				// With int arguments Random.Range excludes the maximum, so the wait is a whole
				// number from 100 to 119 seconds.
				int ran = Random.Range (100, 120);

				yield return new WaitForSeconds (ran);

				// Overshoots to y 400, then settles at the local origin 0.35 s later.
				iTween.MoveTo (parent.gameObject, iTween.Hash ("position", new Vector3 (0, 400, 0), "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.35f);

				iTween.MoveTo (parent.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));

				// Clearing appear makes the loop body run once per call.
				appear = false;

			}
		}


	}

	/// <summary>
	/// Performs the same slide-in as AppearPopupE but without the random wait.
	/// </summary>
	IEnumerator Appear()
	{
		yield return new WaitForSeconds (1f);

		if (!MyUtils.GetBool (MyConstants.RATE_CLICKED)) {		

			while (appear) {

				iTween.MoveTo (parent.gameObject, iTween.Hash ("position", new Vector3 (0, 400, 0), "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.35f);

				iTween.MoveTo (parent.gameObject, iTween.Hash ("position", new Vector3 (0, 0, 0), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));

				appear = false;

			}
		}
	}

}
