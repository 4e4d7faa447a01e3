/*
 * Places dragged tools on this trigger, using its tag to tell two cases apart. A marker slot
 * accepts a collider named moving_marker and tweens it to (67, -104) tilted 30 degrees. A knife
 * slot accepts moving_knife and tweens it to (50, -80) with no rotation. In both cases the slot
 * turns off its collider, clears the tool's old parent's tag, reparents the tool under itself,
 * pulses it via ScaleTool and plays a tap sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class marker_collider : MonoBehaviour {

    public GameObject moving_marker;
    Image markerline_img;
    MarkerAnimation_Script _markerAni_script;
    public GameObject GameManager;
    OnCollision_Script _CollsionScript;
    SoundController _soundcontroller;

    // Use this for initialization
    void Start()
    {
        _markerAni_script = moving_marker.GetComponent<MarkerAnimation_Script>();
        _CollsionScript = GameManager.GetComponent<OnCollision_Script>();
        // The first child's image is cached once here, so this slot must already have a child when
        // Start runs.
        markerline_img = gameObject.transform.GetChild(0).GetComponent<Image>();
        _soundcontroller = FindObjectOfType<SoundController>();
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {

        if (gameObject.tag == "MarkerColliderTag" && collider.name == "moving_marker")
        {
            print("Marker Collision!");
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // The old parent's tag has to be cleared before the next line replaces
            // collider.transform.parent.
            collider.transform.parent.tag = "Untagged";
            collider.transform.parent = gameObject.transform;
            iTween.MoveTo(collider.gameObject,
            iTween.Hash("position", new Vector3(67f, -104f, 0f),
            "time", 0.1f, "islocal", true));
            iTween.RotateTo(collider.gameObject, iTween.Hash("z", 30f, "time", 0.1f));
            _soundcontroller.PlayButtonTapSound();
        }
        if (gameObject.tag == "KnifeColliderTag" && collider.name == "moving_knife")
        {
            print("Knife Collide");
            _soundcontroller.PlayButtonTapSound();
            _CollsionScript.StartCoroutine("ScaleTool", collider.gameObject);
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            collider.transform.parent.tag = "Untagged";
            // From here on the knife's local coordinates are relative to this slot, so (50, -80)
            // is a local offset.
            collider.transform.parent = gameObject.transform;
            iTween.MoveTo(collider.gameObject, iTween.Hash
            ("position", new Vector3(50f, -80f, 0f),
            "time", 0.1f, "islocal", true));
        }
    }
}
