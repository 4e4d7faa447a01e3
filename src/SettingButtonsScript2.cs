/*
 * Drives a settings cluster. The settings button fans the home, music and rate buttons out and
 * folds them back. Each move uses a freshly added tween that is destroyed when the rate tween
 * finishes. The music button flips the stored KEY_SOUND flag through SoundController and swaps its
 * sprite, which is loaded from Resources paths set in the inspector. Home loads a named scene and
 * rate opens a store page.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingButtonsScript2 : MonoBehaviour {

	private SoundController _soundController;

	public GameObject settingBtn;
	public GameObject homeBtn;
	public GameObject musicBtn;
	public GameObject rateBtn;
	/// <summary>
	/// True means the buttons are folded in, so the next click fans them out.
	/// </summary>
	private bool settingClick = true;

	Image imgMusicBtn;

	Sprite musicOnSprite;
	Sprite musicOffSprite;
	public string musicOnLocation;
	public string musicOffLocation;

	// Use this for initialization
	void Start () 
	{
		_soundController = FindObjectOfType<SoundController> ();
		musicOnSprite = Resources.Load <Sprite> (musicOnLocation);
		musicOffSprite = Resources.Load <Sprite> (musicOffLocation);
		Debug.Log(musicOnSprite);
		imgMusicBtn = musicBtn.GetComponent <Image>();
		imgMusicBtn.sprite = musicOffSprite;

		print ("Music Bool" + MyUtils.GetBool (MyConstants.KEY_SOUND));
		if (MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			imgMusicBtn.sprite = musicOnSprite;
			Debug.Log("Music on sprite");
		}
		else if(!MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			imgMusicBtn.sprite = musicOffSprite;
			Debug.Log("Music off sprite");
		}
	}

	public void settingBtnClick(){
		// Stays disabled until settigAnimFinish runs, so a click cannot stack a second set of
		// tweens on a running set.
		settingBtn.GetComponent<Button>().interactable = false;
		if (settingClick) {
			settingClick = false;
			homeBtn.AddComponent<TweenPosition> ();
			homeBtn.GetComponent<TweenPosition> ().from = homeBtn.transform.localPosition;
			// Offsets are relative to the current position: home moves 125 down, music 90 right
			// and 92 down, rate 123 right.
			homeBtn.GetComponent<TweenPosition> ().to = new Vector2 (homeBtn.transform.localPosition.x, homeBtn.transform.localPosition.y - 125);
			homeBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			homeBtn.GetComponent<TweenPosition> ().enabled = true;

			musicBtn.AddComponent<TweenPosition> ();
			musicBtn.GetComponent<TweenPosition> ().from = musicBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition> ().to = new Vector2 (musicBtn.transform.localPosition.x + 90f, musicBtn.transform.localPosition.y - 92);
			musicBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			musicBtn.GetComponent<TweenPosition> ().enabled = true;

			rateBtn.AddComponent<TweenPosition> ();
			rateBtn.GetComponent<TweenPosition> ().from = rateBtn.transform.localPosition;
			rateBtn.GetComponent<TweenPosition> ().to = new Vector2 (rateBtn.transform.localPosition.x + 123, rateBtn.transform.localPosition.y);
			rateBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			rateBtn.GetComponent<TweenPosition> ().enabled = true;
			// Only the rate tween reports finishing; all three share the 0.2 s duration, so it
			// marks the end for the group.
			rateBtn.GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
		} else {
			settingClick = true;
			homeBtn.AddComponent<TweenPosition> ();
			homeBtn.GetComponent<TweenPosition> ().from = homeBtn.transform.localPosition;
			// Folding back goes to fixed targets: home to x -6 at the settings button's height,
			// and music and rate onto the settings button itself.
			homeBtn.GetComponent<TweenPosition> ().to = new Vector2 (-6f, settingBtn.transform.localPosition.y);
			homeBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			homeBtn.GetComponent<TweenPosition> ().enabled = true;

			musicBtn.AddComponent<TweenPosition> ();
			musicBtn.GetComponent<TweenPosition> ().from = musicBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition> ().to = settingBtn.transform.localPosition;
			musicBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			musicBtn.GetComponent<TweenPosition> ().enabled = true;

			rateBtn.AddComponent<TweenPosition> ();
			rateBtn.GetComponent<TweenPosition> ().from = rateBtn.transform.localPosition;
			rateBtn.GetComponent<TweenPosition> ().to = settingBtn.transform.localPosition;
			rateBtn.GetComponent<TweenPosition> ().duration = 0.2f;
			rateBtn.GetComponent<TweenPosition> ().enabled = true;
			rateBtn.GetComponent<TweenPosition> ().AddOnFinished (settigAnimFinish);
		}
	}

	public void settigAnimFinish(){
		settingBtn.GetComponent<Button>().interactable = true;
		// Destroying each tween lets the next click add a new one, so GetComponent never picks up
		// an old one.
		Destroy (homeBtn.GetComponent<TweenPosition> ());
		Destroy (musicBtn.GetComponent<TweenPosition> ());
		Destroy (rateBtn.GetComponent<TweenPosition> ());
		_soundController.PlayButtonTapSound();
	}

	public void HomeButtonClick(string scene){
		_soundController.PlayButtonTapSound();
		Application.LoadLevel (scene);
		// PlayMainMenuMusic also checks KEY_SOUND, so with the flag false this call only stops the
		// gameplay track.
		if(!MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			_soundController.PlayMainMenuMusic();
		}
	}

	public void MusicBtnClick(){
		
		// The sprite, the playing music and the stored flag change together in both branches.
		if (MyUtils.GetBool (MyConstants.KEY_SOUND))
		{
			imgMusicBtn.sprite = musicOffSprite;
			_soundController.DisableBgMusic();
			MyUtils.SetBool (MyConstants.KEY_SOUND, false);
		}
		else if (!MyUtils.GetBool (MyConstants.KEY_SOUND))
		{
			imgMusicBtn.sprite = musicOnSprite;
			MyUtils.SetBool (MyConstants.KEY_SOUND, true);
			_soundController.EnableBgMusic();
		}
	}

	public void RateButtonClick(){
		_soundController.PlayButtonTapSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.er.emergency.heart.surgery");
	}
}
