/*
 * Runs the heart-lung machine step. bring_heartmachine and bring_nextpipe enable a pipe's
 * TweenPosition and tag it "PipeTag", and then PipePop swaps that slide for a pulsing scale.
 * drag_pipes moves any "PipeTag" pipe with the pointer. click_pipes takes pipes that
 * FreshHeart_Collider tagged "PipeClickTag" and gathers them under this object. On the fourth
 * click it reverses the machine's slide, starts ToolMoveIn with tray_sew and shows each vein
 * entry's image at index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Timers;
using UnityEngine.EventSystems;


public class HeartMachine_Animation : MonoBehaviour {

	public GameObject vein_collider;
    public GameObject GameManager;
	private GameObject pipe1;
    private GameObject hand_tray;
    private GameObject machine;
    private Image machine_img;
	public string machine_loc;
	private int pipe_clicks;
	private ToolsMoveIn_2 _toolsMoveInScript;
    private OnCollision_Script _CollsionScript;
    private ToolsMoveOut_2 _toolsMoveOutScript;
    private ToolLockCount_2 _ToolLockCountScript;
    private SoundController _soundcontroller;


	void Start () {
        machine = gameObject.transform.GetChild(0).gameObject;
		pipe1 = gameObject.transform.GetChild(4).gameObject;
		hand_tray=gameObject.transform.parent.GetChild(1).gameObject;
		_toolsMoveInScript = GameManager.GetComponent<ToolsMoveIn_2>();
		machine_img=machine.GetComponent<Image>();
		pipe_clicks = 0;
		_toolsMoveOutScript=GameManager.GetComponent<ToolsMoveOut_2>();
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        _ToolLockCountScript = GameManager.GetComponent<ToolLockCount_2>();
        _soundcontroller=FindObjectOfType<SoundController>();


	}

	public void drag_pipes(GameObject pipe)	{
  		if (pipe.tag == "PipeTag") {
				print("Dragging PIpes");
				pipe.transform.localScale=new Vector3(1f,1f,1f);
				// Removing the pulse tween added by PipePop keeps it from rescaling the pipe after
				// the reset above.
				Destroy(pipe.GetComponent<TweenScale>());
  				// A z of 10 sets the distance from the camera at which the pointer's screen
  				// position is turned into a world point.
  				pipe.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
  		}
	}
	public void click_pipes(GameObject pipe){
		if (pipe.tag == "PipeClickTag") {
            print("pipe click");
            _soundcontroller.PlayButtonTapSound();
			pipe_clicks ++;
			print(pipe.transform.parent.GetChild (4).name);
			// Looked up while the pipe is still under its vein entry; after the reparent below,
			// the same path would point into this object's children.
			pipe.transform.parent.GetChild (4).GetComponent<Image>().enabled = false;
			pipe.transform.parent = gameObject.transform;
			// A placed pipe takes no more clicks, so only four different pipes reach the end step.
			pipe.tag = "Untagged";
			iTween.RotateTo(pipe,iTween.Hash("Z",-300,"time",1.5f,"islocal",true));
			// Position is local to this object, since the pipe was just reparented.
			iTween.MoveTo(pipe,iTween.Hash("position",new Vector3(100,-300,0),"time",1.5f,"islocal",true));
            if (pipe_clicks == 4)
            {
				print("Heart Machine go back");
				machine.GetComponent<TweenPosition>().PlayReverse();
				_toolsMoveInScript.StartCoroutine("ToolMoveIn",GameObject.Find("tray_sew").gameObject);
                GameObject vein_c=GameObject.Find("vein_colliders");
			    for (var j = 0; j < 4; j++){
					vein_c.transform.GetChild(j).GetChild(2).GetComponent<Image>().enabled = true;
                }
			}
		}
	}

	IEnumerator bring_heartmachine(){
		yield return new WaitForSeconds(0.3f);
		machine.transform.GetComponent<TweenPosition>().enabled = true;
		pipe1.transform.GetComponent<TweenPosition>().enabled = true;
		pipe1.tag = "PipeTag";
		StartCoroutine("PipePop",pipe1);
	}

	IEnumerator bring_nextpipe(int childno){
		yield return new WaitForSeconds(0.3f);
		GameObject pipe= gameObject.transform.GetChild(childno).gameObject;
        pipe.tag = "PipeTag";
		pipe.transform.GetComponent<TweenPosition> ().enabled = true;
		StartCoroutine("PipePop",pipe);
	}

	IEnumerator PipePop(GameObject pipe)
    {
		// After 0.7 s the slide tween is removed and replaced by a PingPong scale between 1 and
		// 1.1, 0.3 s per leg, which runs until drag_pipes destroys it.
		yield return new WaitForSeconds(0.7f);
		Destroy(pipe.transform.GetComponent<TweenPosition>());
		TweenScale tween = pipe.AddComponent<TweenScale>();
		tween.from = new Vector3(1f,1f,1f);
		tween.to = new Vector3(1.1f,1.1f,1.1f);
		tween.style = UITweener.Style.PingPong;
		tween.duration = 0.3f;
		tween.Play();
    }

	public void heartbeat_start(){
	    StartCoroutine("heartbeat");
	}

	IEnumerator heartbeat(){
		for(var i=1;i<3;i++){
			// Frames are Resources paths made of machine_loc plus an index: 1, then 2, then after
			// a pause 2 and 1, each held for 0.05 s.
			machine_img.sprite = Resources.Load<Sprite>(machine_loc+i);
			machine_img.enabled = true;
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds(0.05f);
		for(var i=2;i>0;i--){
			machine_img.sprite = Resources.Load<Sprite>(machine_loc+i);
			machine_img.enabled = true;
			yield return new WaitForSeconds(0.05f);
		}
	}

}
