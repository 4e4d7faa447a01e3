/*
 * Brings tray tools on screen one at a time. Start slides in the first tray tool and shows the
 * first hint; ToolMoveIn, also started from other scripts, overshoots to x 30, settles at x -7,
 * flashes sparks on the tool and calls EnableNextTool to advance the shared counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToolsMoveIn_2 : MonoBehaviour
{

		public GameObject GameManager;
		ToolLockCount_2 _toolLockCount;
		ToolsMoveOut_2 _toolsMoveOutScript;
	TweenPosition tweenPos;
	public GameObject sparks;

		void Start ()
		{
				_toolLockCount = GameManager.GetComponent<ToolLockCount_2> ();

				StartCoroutine ("ToolMoveIn", _toolLockCount.trayTools[0].gameObject);
				StartCoroutine ("InjectionHint");

		MyConstants.GamePlay1 = true;
		}
	
	

	IEnumerator ToolMoveIn (GameObject tool)
		{
				yield return new WaitForSeconds (1f);


				print ("Inside Tool Move in");
		tweenPos = tool.gameObject.AddComponent<TweenPosition> ();
		tweenPos.from = tool.transform.localPosition;
		tweenPos.to = new Vector3 (30, tool.transform.localPosition.y, tool.transform.localPosition.z);
		tweenPos.duration = 0.15f;
		tweenPos.enabled = true;

		
		
					// Each step adds a fresh TweenPosition, waits its duration and destroys it;
					// the 0.01 s gap lets the destroy finish before the next one is added.
					yield return new WaitForSeconds (0.15f);
		Destroy (tweenPos);
		yield return new WaitForSeconds (0.01f);
		
		tweenPos = tool.gameObject.AddComponent<TweenPosition> ();
		tweenPos.from = tool.transform.localPosition;
		tweenPos.to = new Vector3 (-7, tool.transform.localPosition.y, tool.transform.localPosition.z);
		tweenPos.duration = 0.1f;
		tweenPos.enabled = true;
		yield return new WaitForSeconds (0.1f);
		StartCoroutine("show_sparks",tool);
		Destroy (tweenPos);
		// Trace: from Start with global_ToolNo 1, this highlights trayTools[0] and leaves the
		// counter at 2, so the next ToolMoveOut brings in trayTools[1].
		_toolLockCount.EnableNextTool();
		}

		IEnumerator show_sparks (GameObject tool)
		{
				yield return new WaitForSeconds (0.05f);
				print ("creating sparks");
				ParticleSystem PS_sparks = sparks.GetComponent<ParticleSystem> ();
				// One shared sparks object is moved under each arriving tool and placed at local z
				// -100.
				sparks.transform.SetParent (tool.transform);
				sparks.transform.localPosition = new Vector3 (0f, 0f, -100f);
				sparks.SetActive (true);
				PS_sparks.Play ();
				yield return new WaitForSeconds (1f);
				PS_sparks.Stop ();
				sparks.transform.SetParent (tool.transform);
		}


		IEnumerator InjectionHint ()
		{
				yield return new WaitForSeconds (1f);
				GameObject injection_coll = GameObject.FindGameObjectWithTag ("InjectionColliderTag");
		injection_coll.transform.GetChild(0).GetComponent<Image>().enabled = true;
		}
}
