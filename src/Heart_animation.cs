/*
 * Animates the heart image by stepping its sprite through seven frames loaded from Resources and
 * back again. Start repeats the bad beat every 1.5 s after 0.5 s until BeginHeartDrag cancels it.
 * HeartDrag then lets a heart tagged "FreshHeartTag" follow the pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Timers;
using UnityEngine.EventSystems;

public class Heart_Animation : MonoBehaviour {

	public GameObject heart ;
	private Image heart_img;
	public string badheart_loc;
	public string freshheart_loc;
	private string location;
 
	void Start () {
	    heart_img = heart.GetComponent<Image>();
        // Each beat shows 14 frames at 0.05 s, about 0.7 s, which fits inside the 1.5 s repeat.
        InvokeRepeating("badheartbeat", 0.5f, 1.5f);	
	}

	public void badheartbeat(){
		StartCoroutine("badheartbeat_start");
		}
	public void freshheartbeat(){
		StartCoroutine("freshheartbeat_start");
		}

	IEnumerator badheartbeat_start()
    {
		for(var i=1;i<8;i++){
			heart_img.sprite = Resources.Load<Sprite>(badheart_loc+i);
			yield return new WaitForSeconds(0.05f);
		}
		for(var i=7;i>0;i--){
			heart_img.sprite = Resources.Load<Sprite>(badheart_loc+i);
			heart_img.enabled = true;
			yield return new WaitForSeconds(0.05f);
		}
	}
	IEnumerator freshheartbeat_start(){
		for(var i=1;i<8;i++){
			heart_img.sprite = Resources.Load<Sprite>(freshheart_loc+i);
			heart_img.enabled = true;
			yield return new WaitForSeconds(0.05f);
		}
		for(var i=7;i>0;i--){
			heart_img.sprite = Resources.Load<Sprite>(freshheart_loc+i);
			heart_img.enabled = true;
			yield return new WaitForSeconds(0.05f);
		}
	}

	public void BeginHeartDrag(){
		print ("Begin heart drag");
        if (gameObject.tag != "Untagged")
        {
            print("Begin heart drag done");
            // This stops only future beats; a beat coroutine that is already running plays to its
            // end.
            CancelInvoke("badheartbeat");
        }

    }

    public void HeartDrag(){
        if (gameObject.tag == "FreshHeartTag")
        {
            print("HeartDrag");
            // As in drag_pipes, z 10 is the distance from the camera for the converted point.
            gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }
}
