/*
 * Sets up the character selection screen. It starts analytics, marks gameplay as inactive,
 * switches to menu music, and hides the lock image (child 1) on characters 2 and 3 once they are
 * unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionManagerScript : MonoBehaviour {

	public GameObject char_2;
	public GameObject char_3;
	private SoundController _soundcontroller;

	void Start(){
		FlurryAnalyticsCheck.StartFlurry("NewHeartSurgery-" + Application.loadedLevelName);
		_soundcontroller = FindObjectOfType<SoundController> ();
		MyConstants.GamePlay1 = false;
		_soundcontroller.PlayMainMenuMusic();

		if (MyUtils.GetBool (MyConstants.CHAACTER_2)) {
			char_2.transform.GetChild (1).GetComponent <Image> ().enabled = false;
		}

		if (MyUtils.GetBool (MyConstants.CHAACTER_3)) {
			char_3.transform.GetChild (1).GetComponent <Image> ().enabled = false;
		}
	}
}
