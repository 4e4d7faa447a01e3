/*
 * Loops a chest heartbeat on this object's Image. Starting 0.3 s after Start and then every 1.5 s,
 * a coroutine swaps in sprites loaded from Resources, playing frames 1 to 5 and then back down to
 * 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HeartBeat_Animation : MonoBehaviour {

	Image chest_img;

	public string chest_loc1;
	public string chest_loc2;
	void Start () {

		chest_img = gameObject.GetComponent<Image> ();

		InvokeRepeating ("ChestAnimation", 0.3f, 1.5f);

	}

	public void ChestAnimation()
	{

		StartCoroutine ("ChestAnimation_New");

	}

	/// <summary>
	/// One pass takes 5 × 0.1 + 0.3 + 5 × 0.1 = 1.3 s. That is shorter than the 1.5 s repeat, so
	/// passes do not overlap.
	/// </summary>
	IEnumerator ChestAnimation_New()
	{
		for (int i = 1; i < 6; i++) {

			// The sprite path joins chest_loc1, Constans.CHAR_NO, chest_loc2 and the frame number.
			chest_img.sprite = Resources.Load<Sprite> (chest_loc1 + Constans.CHAR_NO + chest_loc2 + i);

			chest_img.enabled = true;

			yield return new WaitForSeconds (0.1f);

		}

		yield return new WaitForSeconds (0.3f);

		for (int i = 5; i > 0; i--) {

			chest_img.sprite = Resources.Load<Sprite> (chest_loc1 + Constans.CHAR_NO + chest_loc2 + i);

			chest_img.enabled = true;

			yield return new WaitForSeconds (0.1f);

		}



	}
	

}
