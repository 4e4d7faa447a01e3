using UnityEngine;

/// <summary>
/// Drop target for the blood-pressure cuff; it accepts one drop, then turns its own collider off and
/// brings in the meter.
/// </summary>
public class BPColliderScript : MonoBehaviour
{
    BPmeter_Ani _bpMeterAnimation;
    public GameObject bpMeter;
    public GameObject bpHint;
    public GameObject GameManager;
    OnCollision_Script _OnCollision;
    SoundController _soundcontroller;

    void Start()
    {
        _bpMeterAnimation = bpMeter.GetComponent<BPmeter_Ani>();
        // The hint is this object's first child, the one HintAnimation shows for "bpCollider".
        bpHint = gameObject.transform.GetChild(0).gameObject;
        _OnCollision = GameManager.GetComponent<OnCollision_Script>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        // A tray still tweening is ignored, as for the other tools.
        if (gameObject.tag == "BPColliderTag" && collider.tag == "TrayBP" && iTween.Count(collider.transform.parent.gameObject) <= 0)
        {
            Destroy(bpHint);
            _OnCollision.StartCoroutine("ScaleTool", collider.gameObject);
            // Untagging the tray stops TouchTools1 from dragging it; the cuff keeps its tag for
            // BPAnimation's presses.
            collider.transform.parent.tag = "Untagged";
            collider.transform.parent = gameObject.transform;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            iTween.MoveTo(collider.gameObject, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.1f, "islocal", true));
            _bpMeterAnimation.StartCoroutine("MoveBPmeter");
            _soundcontroller.PlayButtonTapSound();
        }
    }
}
