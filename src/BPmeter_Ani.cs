/*
 * Animates the blood-pressure meter and its arrow, which is the meter's first child. BPAnimation
 * starts these coroutines by name. Each press rotates the arrow 60 degrees down, and each release
 * returns it to 180. When the test ends, the arrow settles and the meter slides away.
 */
using UnityEngine;
using System.Collections;

public class BPmeter_Ani : MonoBehaviour {

    private GameObject bp_arrow;
    private TweenPosition tween_p;
    private TweenRotation tween_r;

	// Use this for initialization
	void Start () {
        bp_arrow = transform.GetChild(0).gameObject;
    }

    IEnumerator MoveBPmeter()
    {
        yield return new WaitForSeconds(1f);
        tween_p = gameObject.AddComponent<TweenPosition>();
        tween_p.from = gameObject.transform.localPosition;
        tween_p.to = new Vector3(-197, gameObject.transform.localPosition.y, 0);
        tween_p.duration = 0.2f;
        tween_p.enabled = true;
    }

    IEnumerator MoveBpArrow()
    {
        yield return new WaitForSeconds(0.1f);
        // Removes the previous rotation tween so only one TweenRotation drives the arrow. For
        // example, starting at z 180, the target is z 120.
        if(tween_r != null)
        {
            Destroy(tween_r);
        }      
        tween_r = bp_arrow.AddComponent<TweenRotation>();
        tween_r.from = bp_arrow.transform.localRotation.eulerAngles;
        tween_r.duration = 0.2f;
        tween_r.to = new Vector3(0, 0, bp_arrow.transform.localRotation.eulerAngles.z-60f);
    }


    IEnumerator MoveBpArrow_down()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(tween_r);
        tween_r = bp_arrow.AddComponent<TweenRotation>();
        tween_r.from = bp_arrow.transform.localRotation.eulerAngles;
        tween_r.duration = 1f;
        // The target is absolute, so the arrow always returns to 180 however far the presses
        // turned it.
        tween_r.to = new Vector3(0, 0, 180);
    }

    IEnumerator MoveBackMeter()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(bp_arrow, iTween.Hash("z", 180, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(2f);
        // Runs only after the arrow has had two seconds to settle at 180, then moves the meter to
        // a fixed local spot.
        iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(-618f,-185f,0f),"time",0.35f,"islocal",true));
    }


}
