/*
 * Plays a one-shot injection on click. This object moves up 65 units with sound and particles, and
 * after 1 s the injection is put into tray_injection. 0.35 s later it settles in the tray, the
 * images are swapped, and ToolMoveOut sends the tray away. A further 1.5 s on, about 2.85 s after
 * the click, the hint on the object tagged "MarkerColliderTag" is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class InjectionAnimation_Script : MonoBehaviour {

    public GameObject tray_injection;
	public GameObject GameManager;
    public GameObject injection_collider;
    private GameObject injection;
    private ToolsMoveOut_2 _toolsMoveOutScript;
	int click;
	private OnCollision_Script _CollsionScript;
    private SoundController _soundcontroller;
    bool injection_click = false;

	void Start () {
    	_toolsMoveOutScript = GameManager.GetComponent<ToolsMoveOut_2>();
        injection = gameObject.transform.parent.gameObject;
		_CollsionScript= GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
	}

	public void PointerClick(){
        // The flag is set on the first click, so later clicks do nothing.
        if (injection_click == false)
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 65, 0), "time", 1.5f, "islocal", true));
            _soundcontroller.PlayInjectionInsertSound();
            _soundcontroller.particlesEffect();
            StartCoroutine("MoveBackInjection");
            _CollsionScript.StartCoroutine("PlayParticles", injection_collider);
            injection_click = true;
        }
    }

	IEnumerator MoveBackInjection(){
		yield return new WaitForSeconds(1.0f);
        print("Move Back Injection!!");
        // Reparenting first makes the injection travel with the tray and puts the later local
        // target in tray space.
        injection.transform.parent = tray_injection.transform;
		iTween.MoveTo(tray_injection, iTween.Hash("position", new Vector3(-7, 60, 0), "time", 0.35f, "islocal", true));
		StartCoroutine ("ChangeImages",injection);
	}

	 IEnumerator ChangeImages(GameObject tool){
        yield return new WaitForSeconds(0.35f);
        print("Image:" + tool.name);
        iTween.MoveTo(tool, iTween.Hash("position", new Vector3(-11, -78, 0), "time", 0.35f, "islocal", true));
        // After the reparent the parent is tray_injection, so this shows the tray's image; the
        // tool needs at least three children for the loop below.
        tool.transform.parent.GetComponent<Image>().enabled = true;
        for (var i = 0; i < 3; i++)
            tool.transform.GetChild(i).GetComponent<Image>().enabled = false;
        _toolsMoveOutScript.StartCoroutine("ToolMoveOut", tray_injection);
        StartCoroutine(HintsEnable());
    }

    IEnumerator HintsEnable()
    {
        yield return new WaitForSeconds(1.5f);
        print("Enabling knife hint");
        GameObject hint_appear = GameObject.FindGameObjectWithTag("MarkerColliderTag");
        hint_appear.transform.GetChild(1).GetComponent<Image>().enabled = true;
    }

}
