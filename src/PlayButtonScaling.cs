/*
 * Makes its own object pulse. From 0.2 s after enabling and every 2 s after that, it adds a
 * TweenScale that ping-pongs between scale 1 and 1.15 in 0.1 s steps, then disables and removes it
 * 0.4 s later.
 */
using UnityEngine;
using System.Collections;

public class PlayButtonScaling : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnEnable ()
	{
		InvokeRepeating ("PlayScalingPingPongStart", 0.2f, 2f);
	}

	public void PlayScalingPingPongStart()
	{
		StartCoroutine ("PlayScalingPingPong", gameObject);
	}

	IEnumerator PlayScalingPingPong (GameObject image)
	{
		yield return new WaitForSeconds (0.01f);
		image.AddComponent<TweenScale>();
		image.GetComponent <TweenScale>().from = new Vector2 (1f, 1f);
		image.GetComponent <TweenScale>().to = new Vector2 (1.15f, 1.15f);
		image.GetComponent <TweenScale>().duration = 0.1f;
		image.GetComponent <TweenScale>().style = UITweener.Style.PingPong;

		image.GetComponent <TweenScale>().enabled = true;

		yield return new WaitForSeconds (0.4f);
		image.GetComponent <TweenScale>().enabled = false;
		// Removing the tween after each pulse leaves no TweenScale behind, because the next pulse
		// adds a fresh one.
		Destroy (image.GetComponent <TweenScale>());
	}

}
