/*
 * Gives the play button a short bounce each time it is enabled. It moves to local x 20 and back to
 * x 0, using a TweenPosition that is added and destroyed for each step, and then turns on
 * PlayButtonScaling.
 */
using System.Collections;
using UnityEngine;

public class PlayButtonMovingIn : MonoBehaviour {
    TweenPosition tween;
    PlayButtonScaling _playButtonScaling;
    // Use this for initialization
    void Start () {
        _playButtonScaling = gameObject.GetComponent<PlayButtonScaling>();
    }
	
	// Update is called once per frame
	void Update () {
	    
	}
    void OnEnable()
    {
        StartCoroutine(ButtonMoveIn(gameObject));
    }
    IEnumerator ButtonMoveIn(GameObject image)
    {
       
        // This first wait also lets Start run, which sets _playButtonScaling before it is used at
        // the end.
        yield return new WaitForSeconds(0.1f);


        tween = image.AddComponent<TweenPosition>();

        tween.from = image.transform.localPosition;
        tween.to = new Vector3(20, image.transform.localPosition.y, image.transform.localPosition.z);
        tween.duration = 0.1f;
        tween.enabled = true;

        yield return new WaitForSeconds(0.1f);

        // Each tween is removed after its 0.1 s run, so the next step can add a fresh one that
        // starts from the current position.
        Destroy(tween);

        yield return new WaitForSeconds(0.01f);


        tween = image.AddComponent<TweenPosition>();

        tween.from = image.transform.localPosition;
        tween.to = new Vector3(0, image.transform.localPosition.y, image.transform.localPosition.z);
        tween.duration = 0.1f;
        tween.enabled = true;
        yield return new WaitForSeconds(0.1f);

        Destroy(tween);

        _playButtonScaling.enabled = true;

    }
}
