/*
 * Makes the tissue follow the pointer while dragged, 10 units in front of the main camera, playing
 * the rubbing sound on each drag call.
 */
using UnityEngine;
using UnityEngine.UI;

public class TissueAnimation_Script : MonoBehaviour
{
		SoundController _soundcontroller;

		void Start ()
		{
				_soundcontroller = FindObjectOfType<SoundController> ();
		}

		public void TissueDrag ()
		{
		_soundcontroller.PlayCottonBudrubbingSound();
				this.gameObject.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10));

	}
}
