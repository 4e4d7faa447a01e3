/*
 * Drives the reward gift popup. ShowGift fades the overlay's alpha to zero, scales the gift up and
 * then shows an ad. GiftClick plays the opening, then either starts the rate popup when
 * PLAYED_ONCE is false or returns to SelectionScreen after 3 s.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RewardPopUp : MonoBehaviour {

    GameObject reward_text;
    Animation gift_animation;
    SettingButtonsScript2 _settingsScript;
    public GameObject settings_buttons;
    GameObject Reward;
    public GameObject Fade_reward;
    AdsController _adscontroller;
    SoundController _soundController;

    public GameObject rate;
    RatePopuUp _ratepopup;
    // Use this for initialization
    void Start () {
        // Relies on child order: index 1 holds the gift animation and index 2 the reward text.
        reward_text = gameObject.transform.GetChild(2).gameObject;
        gift_animation = gameObject.transform.GetChild(1).gameObject.GetComponent<Animation>();
        _settingsScript = settings_buttons.GetComponent<SettingButtonsScript2>();
        Reward = gameObject.transform.parent.gameObject;
        _adscontroller= FindObjectOfType<AdsController>();
        _soundController = FindObjectOfType<SoundController>();
        _ratepopup = FindObjectOfType<RatePopuUp>();

        print ("Played Once "+MyUtils.GetBool(MyConstants.PLAYED_ONCE));
	}

    public void GiftClick() {
        // Turning the button off makes the click count only once, and removing its TweenScale
        // stops that tween before the text tweens start.
        gameObject.GetComponent<Button>().interactable=false;
        Destroy(gameObject.GetComponent<TweenScale>());
        reward_text.GetComponent<TweenScale>().enabled = true;
        reward_text.GetComponent<TweenPosition>().enabled = true;
        gift_animation.PlayQueued("GiftAnimation");

        // On this branch no scene change is started here; the rate popup's Appear coroutine takes
        // over.
        if (!MyUtils.GetBool(MyConstants.PLAYED_ONCE))
        {
            print("Rate pop at the end of scene");
            _ratepopup.StartCoroutine("Appear");
        }
        else {
            StartCoroutine(ChangeScene());

        }
    }

    IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("SelectionScreen");
        // Music restarts only when the KEY_SOUND flag reads false, and the analytics session is
        // closed after the load call.
        if (!MyUtils.GetBool(MyConstants.KEY_SOUND))
        {

            _soundController.PlayMainMenuMusic();

        }
        FlurryAnalyticsCheck.EndSessionFlurry();

    }
    
    IEnumerator ShowGift() {
        Fade_reward.SetActive(true);
        Fade_reward.GetComponent<Image>().CrossFadeAlpha(0, .3f, false);
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .3f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        // After the 0.3 s scale-up, the gift's TweenScale starts, and 1.5 s later an ad is
        // requested through SHOW_UNITY.
        gameObject.GetComponent<TweenScale>().enabled = true;
        yield return new WaitForSeconds(1.5f);
        _adscontroller.SHOW_UNITY();
    }
}
