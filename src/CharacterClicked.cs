/*
 * Handles a character tap on the selection screen. It records the chosen number, plays a sound and
 * shows an interstitial. After a short delay it either loads the gameplay scene or shows a lock
 * popup. CharaterClick starts CharSelected, which starts LoadNewScene. That coroutine checks the
 * stored unlock flag for the tapped number and otherwise hands off to CharacterLockPopup, while
 * CrossClicked shrinks the popup away again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterClicked : MonoBehaviour {

	private SoundController _soundcontroller;
	private AdsController _adsController;
	public GameObject LoadingScreen;

	private int current_character;
	public GameObject CharLock;
	private GameObject CharLock_popup;
	private GameObject CharLock_trans;

	private AsyncOperation async;

	// Use this for initialization
	void Start () 
	{
		_soundcontroller = FindObjectOfType<SoundController> ();
		_adsController = FindObjectOfType <AdsController> ();
		// Child order of CharLock matters: index 1 is the popup that is scaled, and index 0 holds
		// the backdrop Image that is switched on and off.
		CharLock_popup = CharLock.transform.GetChild (1).gameObject;
		CharLock_trans = CharLock.transform.GetChild (0).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CharaterClick(int tag)
	{
		Debug.Log ("TAG : " + tag);
		// The number goes to a static field, to the instance field read later by LoadNewScene, and
		// to storage under SELECTED_CHARACTER.
		Constans.CHAR_NO = tag;
		current_character = tag;
		MyUtils.SetInt (MyConstants.SELECTED_CHARACTER, tag);
		_soundcontroller.PlayCharacterSelectionSound ();
		StartCoroutine ("CharSelected");
		_adsController.SHOW_ADMOB_INTERSTITIAL();

		FlurryAnalyticsCheck.EndSessionFlurry();
	}

	IEnumerator CharSelected()
	{
		yield return new WaitForSeconds (0.3f);
		StartCoroutine (LoadNewScene());
	}

	IEnumerator LoadNewScene()
	{
		// Only numbers 1, 2 and 3 whose unlock flag is set load a scene. For example, tag 2 with
		// CHAACTER_2 false falls through to the popup. All three branches load the same scene
		// after a five second loading screen.
		if(MyUtils.GetBool(MyConstants.CHAACTER_1) && current_character == 1)
		{
			LoadingScreen.SetActive (true);
			yield return new WaitForSeconds(5f);
			async = Application.LoadLevelAsync ("GamePlay_1");
			_soundcontroller.PlayBgMusic ();
			MyConstants.GamePlay1 = true;
		}
		else if(MyUtils.GetBool(MyConstants.CHAACTER_2) && current_character == 2)
		{
			LoadingScreen.SetActive (true);
			yield return new WaitForSeconds(5f);
			async = Application.LoadLevelAsync ("GamePlay_1");
			_soundcontroller.PlayBgMusic ();
			MyConstants.GamePlay1 = true;
		}
		else if(MyUtils.GetBool(MyConstants.CHAACTER_3) && current_character == 3)
		{
			LoadingScreen.SetActive (true);
			yield return new WaitForSeconds(5f);
			async = Application.LoadLevelAsync ("GamePlay_1");
			_soundcontroller.PlayBgMusic ();
			MyConstants.GamePlay1 = true;
		}
		else
		{
			StartCoroutine(CharacterLockPopup());
		}

		// Yields one frame at a time while a started load is unfinished; when async is null the
		// loop exits at once.
		while (async != null && !async.isDone) {
			yield return null;
		}
	}

	IEnumerator CharacterLockPopup()
	{
		yield return new WaitForSeconds (0.1f);
		_soundcontroller.PlayPopupWooshSound ();
		CharLock_trans.GetComponent <Image>().enabled = true;

		// Grows to 1.1 over 0.2 s, waits 0.21 s for that to finish, then settles to 1 over 0.1 s,
		// giving a small overshoot.
		iTween.ScaleTo (CharLock_popup, iTween.Hash ("scale", new Vector3(1.1f,1.1f,1.1f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.21f);
		iTween.ScaleTo (CharLock_popup, iTween.Hash ("scale", new Vector3(1f,1f,1f), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (3f);
	}

	public void CrossClicked(GameObject button)
	{
		// The button stays disabled until CrossStart ends, so a second tap cannot start an
		// overlapping close animation.
		button.GetComponent <Button> ().interactable = false;
		StartCoroutine (CrossStart(button));
	}

	IEnumerator CrossStart(GameObject button)
	{
		iTween.ScaleTo (CharLock_popup, iTween.Hash ("scale", new Vector3(1.1f,1.1f,1.1f), "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
		_soundcontroller.PlayPopupWooshSound ();
		yield return new WaitForSeconds (0.11f);
		iTween.ScaleTo (CharLock_popup, iTween.Hash ("scale", new Vector3(0f,0f,0f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.21f);

		CharLock_trans.GetComponent <Image>().enabled = false;
		button.GetComponent <Button> ().interactable = true;
	}
}
