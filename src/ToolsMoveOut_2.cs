/*
 * Sends a tray tool off screen and decides what comes next. ToolMoveOut nudges the tool to x -49,
 * slides it to x 616, then brings in the tool at the shared counter, or, for the listed trays and
 * tools tagged MovingToolsTag, brings in nothing, with the bandage tray opening the well-done
 * popup. The popup may unlock a character, and HomeClicked either shows the gift or loads a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToolsMoveOut_2 : MonoBehaviour
{
		TweenPosition tweenPos;
		public GameObject Manager;
		ToolsMoveIn_2 _toolsMoveInScript;
		ToolLockCount_2 _toolLockCount;
		public GameObject WellDonePopUp;
		SoundController _soundController;

		AdsController _adscontroller;
		public GameObject GiftParent;
		public GameObject gift;
		RewardPopUp _RewardScipt;
		GameObject trans;

		void Start ()
		{
				_toolsMoveInScript = Manager.GetComponent<ToolsMoveIn_2> ();
				_toolLockCount = Manager.GetComponent<ToolLockCount_2> ();
				_adscontroller = FindObjectOfType<AdsController> ();
		
				_RewardScipt = gift.GetComponent<RewardPopUp> ();
		_soundController = FindObjectOfType<SoundController>();
		// The popup's overlay is taken to be the first child of the popup's parent.
		trans = WellDonePopUp.transform.parent.GetChild (0).gameObject;
		FlurryAnalyticsCheck.StartFlurry("NewHeartSurgery-"+Application.loadedLevelName);	

		}

		void Update ()
		{
				

		}


		IEnumerator ToolMoveOut (GameObject image)
		{
				yield return new WaitForSeconds (0.2f);			
				print ("Inside tool move out");
		tweenPos = image.gameObject.AddComponent<TweenPosition> ();
		tweenPos.from = image.transform.localPosition;
		tweenPos.to = new Vector3 (-49, image.transform.localPosition.y, image.transform.localPosition.z);
		tweenPos.duration = 0.1f;
		tweenPos.enabled = true;

		
		
		yield return new WaitForSeconds (0.1f);
		Destroy (tweenPos);
		yield return new WaitForSeconds (0.01f);
		
		tweenPos = image.gameObject.AddComponent<TweenPosition> ();
		tweenPos.from = image.transform.localPosition;
		tweenPos.to = new Vector3 (616, image.transform.localPosition.y, image.transform.localPosition.z);
		tweenPos.duration = 0.15f;
		tweenPos.enabled = true;
		yield return new WaitForSeconds (0.15f);
		Destroy (tweenPos);
				// These names and the tag mark trays with no follow-up tool; any other tray starts
				// ToolMoveIn with trayTools[global_ToolNo - 1].
				if(image.name=="tray_pliers" || image.name=="tray_jhilri"||image.name=="tray_clips"|| image.tag=="MovingToolsTag"|| image.name=="tray_bandage" )
				{
						print ("NAME:"+image.name);
					print("Dont bring in next tool");
					print(image.name);
					if(image.name == "tray_bandage")
					{
						StartCoroutine("WellDone");
					}
				} 
				else 
				{
			
						_toolsMoveInScript.StartCoroutine ("ToolMoveIn", _toolLockCount.trayTools [_toolLockCount.global_ToolNo - 1].gameObject);
				}	


		}

		IEnumerator WellDone ()
		{
				yield return new WaitForSeconds (0.1f);
				print ("Well done Pop Up");
		trans.GetComponent<Image>().enabled=true;
				iTween.ScaleTo (WellDonePopUp, iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1.1f), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (0.21f);
				iTween.ScaleTo (WellDonePopUp, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear));
				// Character 3 gets no unlock; UnlockCharacter maps 1 to CHAACTER_2 and 2 to
				// CHAACTER_3, and any other value changes nothing.
				if (MyUtils.GetInt (MyConstants.SELECTED_CHARACTER) != 3) {
						UnlockCharacter ();
						print ("Unlock");
				}
		_soundController.PlayPopupWooshSound();
		}

		void UnlockCharacter ()
		{
				if (MyUtils.GetInt (MyConstants.SELECTED_CHARACTER) == 1) {
						MyUtils.SetBool (MyConstants.CHAACTER_2, true);
				} else if (MyUtils.GetInt (MyConstants.SELECTED_CHARACTER) == 2) {
						MyUtils.SetBool (MyConstants.CHAACTER_3, true);
				}
		
		}


		/// <summary>
		/// scene is either "Gift", which opens the gift popup and starts ShowGift, or a scene name
		/// passed to Application.LoadLevel; in that case main menu music plays only when the stored
		/// KEY_SOUND flag is false.
		/// </summary>
		public void HomeClicked (string scene)
		{
		_soundController.PlayButtonTapSound();
				if (scene == "Gift") {
						GiftParent.SetActive (true);
						_RewardScipt.StartCoroutine ("ShowGift");

		} else {
						Application.LoadLevel (scene);

			if(!MyUtils.GetBool(MyConstants.KEY_SOUND))
			{
			_soundController.PlayMainMenuMusic();
			}
			
		}

		
	}
}
