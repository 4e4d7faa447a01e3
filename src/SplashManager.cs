/*
 * Runs the main menu. On start it logs the scene with analytics, plays menu music and marks
 * gameplay as inactive. It then slides the rate, more and music buttons in one after another and
 * enables the play button's own move-in. Each slide is two short position tweens that overshoot to
 * y 18 and then settle at 0. It also polls Chartboost every second until an interstitial is ready
 * and shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using AnimationOrTween;
using ChartboostSDK;

public class SplashManager : MonoBehaviour 
{

	public GameObject rateButton;
	public GameObject moreButton;
	public GameObject musicButton;
	public GameObject playButton;

	private SoundController _soundcontroller;
	private PlayButtonMovingIn _playButtonMovingIn;
	AdsController ads;
	
	// Use this for initialization
	void Start () 
	{
		FlurryAnalyticsCheck.StartFlurry("NewHeartSurgery-" + Application.loadedLevelName);
		ads = FindObjectOfType <AdsController>();
		_soundcontroller = FindObjectOfType <SoundController>();
		_playButtonMovingIn = playButton.GetComponent <PlayButtonMovingIn>();

		StartCoroutine (ButtonsAnimations());
		_soundcontroller.PlayMainMenuMusic();
		MyConstants.GamePlay1 = false;

		callAds();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator ButtonsAnimations()
	{
		// Staggered starts: rate at 0.5 s, more at 0.7 s, music at 0.9 s, and play enabled at 1.1
		// s.
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (ButtonsMoveIn (rateButton.gameObject));
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (ButtonsMoveIn (moreButton.gameObject));
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (ButtonsMoveIn (musicButton.gameObject));
		yield return new WaitForSeconds (0.2f);
		_playButtonMovingIn.enabled = true;
	}

	IEnumerator ButtonsMoveIn (GameObject image)
	{
		yield return new WaitForSeconds (0.1f);
		// Starting from the current local position lets the bounce work wherever the button sits
		// in the layout.
		TweenPosition tween = image.AddComponent<TweenPosition>();
		tween.from = image.transform.localPosition;
		tween.to = new Vector3 (image.transform.localPosition.x, 18f, image.transform.localPosition.z);
		tween.duration = 0.1f;

		tween.enabled = true;

		yield return new WaitForSeconds (0.1f);
		// Destroying this tween before adding the second one keeps a single TweenPosition on the
		// object.
		Destroy (tween);

		yield return new WaitForSeconds (0.01f);
		tween = image.AddComponent<TweenPosition>();
		tween.from = image.transform.localPosition;
		tween.to = new Vector3 (image.transform.localPosition.x, 0f, image.transform.localPosition.z);
		tween.duration = 0.1f;

		tween.enabled = true;

		yield return new WaitForSeconds (0.1f);
		Destroy (tween);
	}

	public void PlayClicked(GameObject image)
	{
		FlurryAnalyticsCheck.EndSessionFlurry();
		_soundcontroller. PlayButtonTapSound ();
		// The button stays disabled until the scene changes, so a second tap cannot queue another
		// load.
		image.GetComponent <Button> ().interactable = false;
		StartCoroutine ("PlayClickedDelay");

	}

	IEnumerator PlayClickedDelay()
	{
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("SelectionScreen");
	}

	public void RateClicked(GameObject image)
	{
		_soundcontroller.PlayButtonTapSound ();
		StartCoroutine ("RateClickedDelay");
	}

	IEnumerator RateClickedDelay()
	{
		yield return new WaitForSeconds (0.3f);
	}

	public void MoreClicked(GameObject image)
	{
		_soundcontroller.PlayButtonTapSound ();
		StartCoroutine ("MoreClickedDelay");
	}

	IEnumerator MoreClickedDelay()
	{
		yield return new WaitForSeconds (0.3f);
		_soundcontroller.PlayButtonTapSound ();
		Application.OpenURL(string.Empty);
	}

	public void MusicClicked(GameObject image)
	{
		_soundcontroller.StopBgMusic();
	}

	public void PrivacyPolicyClicked(){
		Application.OpenURL ("http://studio.example/privacy.html");
	}

	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUs(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.er.emergency.heart.surgery");
	}

	private void callAds() {
		// First check after 0.1 s, then once a second.
		InvokeRepeating ("callChartAds", 0.1f, 1f);
	}

	private void callChartAds() {
		// If no ad is ready, request one and retry on the next tick; once an ad is shown, the
		// repeat is cancelled, so this scene shows at most one.
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			print ("Chart");
			CancelInvoke ("callChartAds");
		} else {
			Chartboost.cacheInterstitial (CBLocation.Default);
		}
	}
}
