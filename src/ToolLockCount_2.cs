/*
 * Keeps a 1-based pointer into the tray tools; each EnableNextTool call tints the pointed tool
 * opaque white, starts a short pulse on it and advances the pointer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToolLockCount_2 : MonoBehaviour
{
		public GameObject[] trayTools;
	TweenScale tween;
	public int global_ToolNo = 1;

	void Start ()
	{
	
	}

	public void EnableNextTool ()
	{
		// Tool k lives at trayTools[k - 1], so global_ToolNo must be between 1 and
		// trayTools.Length here.
		trayTools [global_ToolNo-1].GetComponent<Image>().color=new Color(1f,1f,1f,1f);
		StartCoroutine ("ScaleTools", trayTools [global_ToolNo -1].gameObject);

		print ("Count");
		print ("global_ToolNo : " + global_ToolNo);

		global_ToolNo = global_ToolNo + 1;

	}
	IEnumerator ScaleTools(GameObject image)
	{
		// Destroy takes effect at the end of the frame, so the short wait lets the old TweenScale
		// go before a new one is added.
		Destroy(image.GetComponent<TweenScale>());
		yield return new WaitForSeconds(0.02f);

		tween = image.AddComponent<TweenScale> ();
		tween.from = this.gameObject.transform.localScale;
		tween.to = new Vector2 (1.15f, 1.15f);
		tween.duration = 0.15f;
		tween.enabled = true;
		tween.style = UITweener.Style.PingPong;


	}

}
